// The host's part, played by a short program: the host main frame and its VMPort plugin, which
// create the library's classes through COM, are not here. The main window is the stand-in of stubs/.
using System;
using System.Windows.Forms;
using torneTec.Common.BasicVarDesc;
using torneTec.ProjectExperimentInternalLib5;
using torneTec.XDeskFrameLib2;

namespace torneTec.VariablesManagementLibrary.Example
{
    /// <summary>
    /// The host's properties of the selected variable description.
    /// </summary>
    internal class HostProperties : IVariableDescriptionProperties
    {
        /// <summary>
        /// Main sets only the date, type and creator; the tests expect the path row to show the
        /// description's first related file instead.
        /// </summary>
        public string VariableDescriptionFilePathName { get; set; }
        public string VariableDescriptionFileDate { get; set; }
        public string VariableDescriptionFileType { get; set; }
        public string VariableDescriptionFileCreatedBy { get; set; }
    }

    internal static class Program
    {
        [ STAThread ]
        private static void Main()
        {
            // The stubs' main window is a Form whose control bar is a TabControl, so each AddTab
            // below becomes one tab page.
            XFMainWindow mainWindow = new XFMainWindow();
            mainWindow.Width = 640;
            mainWindow.Height = 480;

            VariableDescription description = new VariableDescription();
            description.RelatedFiles.Add( new RelatedFile { FilePathName = "vd/engine.xml" } );
            // The stub's setters check their input: an empty identifier throws, and the address
            // must be hex after an optional 0x prefix is stripped, so 0x80001000 is parsed as
            // 80001000.
            description.Information.EPROMIdentifier = "EPK_ENGINE_0815";
            description.Information.EPROMIdentifierAddress = "0x80001000";
            // Id 20481 equals the stub resource's Project id; the tests expect such an entry to be
            // listed under the name Project, not under its own name.
            AddMetaInformation( description, 20481, "PROJECT", "Engine control", VDAccessibilityConstants.dvaAccessReadOnly, VDMetaInformationVisibilityConstants.al11User );
            AddMetaInformation( description, 2, "Revision", "B", VDAccessibilityConstants.dvaAccessReadWrite, VDMetaInformationVisibilityConstants.al11User );
            AddMetaInformation( description, 3, "Access key", "", VDAccessibilityConstants.dvaAccessWriteOnly, VDMetaInformationVisibilityConstants.al11User );
            // Internal visibility: the tests expect only user meta informations to be collected,
            // so this entry gives no row.
            AddMetaInformation( description, 4, "Build number", "1234", VDAccessibilityConstants.dvaAccessReadWrite, VDMetaInformationVisibilityConstants.al11Internal );

            VariableDescriptionProperties properties = new VariableDescriptionProperties();
            // Init comes before SetVariableDescription; the tests expect flags 0x10 to leave the
            // rows editable, as 0x13 does, while 0x0F locks them.
            properties.Init( new HostProperties { VariableDescriptionFileDate = "2026-12-01 10:00", VariableDescriptionFileType = "XML", VariableDescriptionFileCreatedBy = "VD Generator" } );
            properties.SetVariableDescription( new DSNavigatorItem { Flags = 0x10, UserDataUnknown = description } );
            PropertyGrid grid = new PropertyGrid();
            grid.SelectedObject = properties;
            mainWindow.AddTab( "Properties", grid );

            VMVDDatabaseEditorWindow editorWindow = new VMVDDatabaseEditorWindow();
            // The editor window uses the control bar of the main window given here; Show(true)
            // adds the editor's tab after the Properties tab.
            editorWindow.Configure( mainWindow );
            editorWindow.Show( true );
            // The window tests expect Show(false) to dispose the editor host and leave no tab
            // observer behind.
            mainWindow.FormClosed += ( sender, e ) => editorWindow.Show( false );

            Application.Run( mainWindow );
        }

        private static void AddMetaInformation( VariableDescription description, int id, string name, string value, VDAccessibilityConstants accessibility, VDMetaInformationVisibilityConstants visibility )
        {
            description.Information.MetaInformations.Add( new MetaInformation { ID = id, Name = name, Value = value, Accessibility = accessibility, Visibility = visibility } );
        }
    }
}
