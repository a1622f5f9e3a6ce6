using torneTec.Common.VDDatabaseEditor;
using torneTec.XDeskFrameLib2;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace torneTec.VariablesManagementLibrary
{
    /// <summary>
    /// Description of a VD database editor window.
    /// </summary>
    [ComVisible( true )]
    [ClassInterface( ClassInterfaceType.None )]
    public partial class VMVDDatabaseEditorWindow : IVMVDDatabaseEditorWindow, IXFControlbarTabEvents
    {
        private DatabaseEditorControlHost databaseEditor;
        private Control               databaseEditorControlWrapper = null;
        private IXFMainWindow         mainWindow;
        private IXFControlbarTab      controlbarTab;
        private IXFControlbars        controlbars;
        private int                   observerCookie;

        /// <summary>
        /// Initializes a new instance of <see cref="VMVDDatabaseEditorWindow"/> class.
        /// </summary>
        public VMVDDatabaseEditorWindow()
        {
        }

        /// <summary>
        /// Configures the editor window.
        /// </summary>
        /// <param name="mainWindow">The main window.</param>
        public void Configure( IXFMainWindow mainWindow )
        {
            // The editor host is docked into the wrapper control, which a control-bar tab of the
            // main window holds.
            this.mainWindow = mainWindow;
            controlbars = mainWindow.Controlbars;
            databaseEditorControlWrapper = new Panel();
            controlbarTab = controlbars.AddTab( "VD Database Editor", databaseEditorControlWrapper );
        }

        /// <summary>
        /// Shows the view with the specified visibility.
        /// </summary>
        /// <param name="visible"><b>true</b> to show the view,
        /// otherwise <b>false</b>.</param>
        public void Show( bool visible )
        {
            if( visible )
            {
                // A fresh host is created on every show. It is docked to fill the wrapper control.
                databaseEditor = new DatabaseEditorControlHost();
                databaseEditor.Parent = databaseEditorControlWrapper;
                databaseEditor.Dock = DockStyle.Fill;
                databaseEditor.ShowDatabaseEditor();

                // The tab observer is attached only when both the tab and the control bars are
                // known. The returned cookie is stored.
                if( controlbarTab != null && controlbars != null )
                    observerCookie = controlbars.AttachTabIdObserver( controlbarTab.Id, this );
            }
            else
            {
                if( controlbarTab != null && controlbars != null )
                {
                    controlbars.DetachTabIdObserver( observerCookie );
                    observerCookie = 0;
                }

                // Hiding assumes an earlier Show(true), because databaseEditor is null before that
                // and after a previous hide.
                databaseEditor.HideDatabaseEditor();
                databaseEditor.Shutdown();

                // All references are dropped, so before the tab observer can be attached again the
                // tab and control bars must be set anew.
                databaseEditor = null;
                databaseEditorControlWrapper = null;
                mainWindow = null;
                controlbarTab = null;
                controlbars = null;
            }
        }

        /// <summary>
        /// Called when the tab state changed.
        /// </summary>
        /// <param name="tab">The tab.</param>
        /// <param name="state">The state.</param>
        public void TabStateChanged( IXFControlbarTab tab, EXFControlbarTabStateChange state )
        {
            // Clicking the inactive tab shows the editor, and activating the tab hides it. Every
            // other state change is ignored.
            switch( state )
            {
                case EXFControlbarTabStateChange.xfcbtscClickedInactive:
                    databaseEditor.ShowDatabaseEditor();
                    break;
                case EXFControlbarTabStateChange.xfcbtscActivated:
                    databaseEditor.HideDatabaseEditor();
                    break;
                default:
                    break;
            }
        }
    }
}
