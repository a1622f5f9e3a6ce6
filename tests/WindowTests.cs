/*
 * Checks two WinForms parts of the library, one in the stubs' main window and one in a modal
 * dialog. The first test puts the editor window in a control-bar tab, drives its visibility
 * through tab state changes, then hides it and selects its tab again. The second test cancels the
 * file-name editor's dialog from a timer, then checks the filter it showed and the value it
 * returned.
 */
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using torneTec.Common.VDDatabaseEditor;
using torneTec.XDeskFrameLib2;
using Xunit;

namespace torneTec.VariablesManagementLibrary.Tests
{
    /// <summary>
    /// The file-name editor, and the VD database editor window in the stand-in main window.
    /// </summary>
    public class WindowTests
    {
        [ Fact ]
        public void TheEditorShowsInAControlBarTabAndLeavesNoObserverWhenHidden()
        {
            using( XFMainWindow mainWindow = new XFMainWindow() )
            {
                mainWindow.AddTab( "Properties", new PropertyGrid() );
                VMVDDatabaseEditorWindow editorWindow = new VMVDDatabaseEditorWindow();
                editorWindow.Configure( mainWindow );
                editorWindow.Show( true );
                mainWindow.Show();

                TabControl controlbar = mainWindow.Controls.OfType<TabControl>().Single();
                XFControlbarTab editorTab = ( XFControlbarTab ) controlbar.TabPages[ 1 ];
                // The editor host sits one level down, inside the control the window added to the
                // tab.
                DatabaseEditorControlHost editor = editorTab.Controls[ 0 ].Controls.OfType<DatabaseEditorControlHost>().Single();

                editorWindow.TabStateChanged( editorTab, EXFControlbarTabStateChange.xfcbtscActivated );
                controlbar.SelectedTab = editorTab;
                Assert.True( editor.Visible );
                editorWindow.TabStateChanged( editorTab, EXFControlbarTabStateChange.xfcbtscActivated );
                Assert.False( editor.Visible );

                editorWindow.Show( false );
                Assert.True( editor.IsDisposed );
                controlbar.SelectedIndex = 0;
                // Selecting the tab again fires Selecting, so any observer still attached to the
                // tab's id would be called once more on the disposed editor.
                controlbar.SelectedTab = editorTab;
            }
        }

        [ Fact ]
        public void TheFileNameEditorFiltersByTheExtensionAndCancelKeepsTheValue()
        {
            CustomFileNameEditor fileNameEditor = new CustomFileNameEditor();
            string filter = null;
            // A WinForms timer ticks only while messages are pumped, so the tick runs inside the
            // modal loop of the dialog that EditValue opens.
            using( Timer timer = new Timer() )
            {
                // Cancels the dialog once its modal loop runs.
                timer.Tick += ( sender, e ) =>
                {
                    timer.Stop();
                    Form dialog = Application.OpenForms.Cast<Form>().Single( form => form.Modal );
                    filter = dialog.Controls.OfType<ComboBox>().First().Text;
                    dialog.Close();
                };
                timer.Start();

                Assert.Equal( UITypeEditorEditStyle.Modal, fileNameEditor.GetEditStyle( null ) );
                // Closing the dialog cancels it, so EditValue is expected to hand back the value
                // it was given.
                Assert.Equal( "vd.xml", fileNameEditor.EditValue( null, null, "vd.xml" ) );
            }
            Assert.Equal( "Variable Description Files (*.xml)", filter );
        }
    }
}
