using System.Runtime.InteropServices;
using torneTec.XDeskFrameLib2;

namespace torneTec.VariablesManagementLibrary
{
    /// <summary>
    /// Interface for the VD database editor window.
    /// </summary>
    [ InterfaceType( ComInterfaceType.InterfaceIsIUnknown ) ]
    [ ComVisible( true ) ]
    public interface IVMVDDatabaseEditorWindow
    {
        /// <summary>
        /// Configures the editor window.
        /// </summary>
        /// <param name="mainWindow">The main window.</param>
        void Configure( IXFMainWindow mainWindow );

        /// <summary>
        /// Shows the view with the specified visibility.
        /// </summary>
        /// <param name="visible"><b>true</b> to show the view,
        /// otherwise <b>false</b>.</param>
        void Show( bool visible );
    }
}
