// Stand-in for the host's torneTec.ProjectExperimentInternalLib5 type library, which no registry
// serves: the navigator item interface and a plain item that the host's part creates.
namespace torneTec.ProjectExperimentInternalLib5
{
    /// <summary>
    /// An item of the host's navigator.
    /// </summary>
    public interface IDSNavigatorItem
    {
        int Flags { get; }
        object UserDataUnknown { get; }
    }

    /// <summary>
    /// A plain navigator item.
    /// </summary>
    public class DSNavigatorItem : IDSNavigatorItem
    {
        public int Flags { get; set; }
        public object UserDataUnknown { get; set; }
    }
}
