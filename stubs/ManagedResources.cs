// Stand-in for the maker's torneTec.Common.ManagedResources library, which no registry serves: a few
// meta-information names, each property X with the id X__UnmanagedID that it belongs to.
namespace torneTec.Common.ManagedResources
{
    /// <summary>
    /// Localized meta-information names and their unmanaged ids.
    /// </summary>
    public class Resource
    {
        public static int MetaInformationProject__UnmanagedID { get { return 20481; } }
        public static string MetaInformationProject { get { return "Project"; } }

        public static int MetaInformationAuthor__UnmanagedID { get { return 20482; } }
        public static string MetaInformationAuthor { get { return "Author"; } }

        public static int MetaInformationVersion__UnmanagedID { get { return 20483; } }
        public static string MetaInformationVersion { get { return "Version"; } }
    }
}
