using System.Linq;
using torneTec.Common.BasicVarDesc;
using torneTec.ProjectExperimentInternalLib5;
using Xunit;

[ assembly: CollectionBehavior( DisableTestParallelization = true ) ]

namespace torneTec.VariablesManagementLibrary.Tests
{
    /// <summary>
    /// Job J1: the library as the host joins it, Init then SetVariableDescription.
    /// </summary>
    public class VariableDescriptionPropertiesTests
    {
        private class HostProperties : IVariableDescriptionProperties
        {
            public string VariableDescriptionFilePathName { get; set; }
            public string VariableDescriptionFileDate { get; set; }
            public string VariableDescriptionFileType { get; set; }
            public string VariableDescriptionFileCreatedBy { get; set; }
        }

        private static VariableDescription NewDescription()
        {
            VariableDescription description = new VariableDescription();
            description.RelatedFiles.Add( new RelatedFile { FilePathName = "/vd/first.xml" } );
            description.RelatedFiles.Add( new RelatedFile { FilePathName = "/vd/second.xml" } );
            description.Information.EPROMIdentifier = "EPK_0815";
            description.Information.EPROMIdentifierAddress = "0x8000";
            AddMeta( description, 20481, "ProjectRaw", VDAccessibilityConstants.dvaAccessReadOnly, VDMetaInformationVisibilityConstants.al11User );
            AddMeta( description, 7, "Revision", VDAccessibilityConstants.dvaAccessReadWrite, VDMetaInformationVisibilityConstants.al11User );
            AddMeta( description, 8, "Key", VDAccessibilityConstants.dvaAccessWriteOnly, VDMetaInformationVisibilityConstants.al11User );
            AddMeta( description, 9, "Internal", VDAccessibilityConstants.dvaAccessReadWrite, VDMetaInformationVisibilityConstants.al11Internal );
            return description;
        }

        private static void AddMeta( VariableDescription description, int id, string name, VDAccessibilityConstants accessibility, VDMetaInformationVisibilityConstants visibility )
        {
            description.Information.MetaInformations.Add( new MetaInformation { ID = id, Name = name, Value = name + " value", Accessibility = accessibility, Visibility = visibility } );
        }

        [ Fact ]
        public void SelectingADescriptionKeepsTheItemAndCollectsItsUserMetaInformations()
        {
            VariableDescriptionProperties properties = new VariableDescriptionProperties();
            properties.Init( new HostProperties() );
            DSNavigatorItem item = new DSNavigatorItem { Flags = 0x13, UserDataUnknown = NewDescription() };
            properties.SetVariableDescription( item );

            Assert.Same( item, properties.GetVariableDescription() );
            Assert.False( properties.IsReadOnly );
            Assert.Equal( new[] { "Project", "Revision", "Key" }, properties.GetMetaInformations().Select( info => info.Name ) );

            properties.Init( new HostProperties() );
            properties.SetVariableDescription( new DSNavigatorItem { Flags = 0x0F, UserDataUnknown = NewDescription() } );
            Assert.True( properties.IsReadOnly );
            Assert.Equal( 3, properties.GetMetaInformations().Count );

            properties.SetVariableDescription( "no navigator item" );
            Assert.Null( properties.GetVariableDescription() );
            Assert.Null( properties.VariableDescription );
        }
    }
}
