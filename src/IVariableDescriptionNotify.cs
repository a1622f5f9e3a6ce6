using System.Runtime.InteropServices;

namespace torneTec.VariablesManagementLibrary
{
    /// <summary>
    /// Definition of variable description notification functions for the 
    /// VMPort management plugin
    /// </summary>
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    [ComVisible( true )]
    public interface IVariableDescriptionNotify
    {
        /// <summary>
        /// Called when variable description file path name changed.
        /// </summary>
        void OnVariableDescriptionFilePathNameChanged();
        /// <summary>
        /// Called when variable description file date changed.
        /// </summary>
        void OnVariableDescriptionFileDateChanged();
        /// <summary>
        /// Called when variable description file type changed.
        /// </summary>
        void OnVariableDescriptionFileTypeChanged();
        /// <summary>
        /// Called when variable description file created by changed.
        /// </summary>
        void OnVariableDescriptionFileCreatedByChanged();
    }
}
