using System.Runtime.InteropServices;

namespace torneTec.VariablesManagementLibrary
{
    /// <summary>
    /// Definition of variable description properties functions for the 
    /// VMPort management plugin
    /// </summary>
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    [ComVisible( true )]
    public interface IVariableDescriptionProperties
    {
        /// <summary>
        /// Gets or sets the name of variable description source file name.
        /// </summary>
        /// <value>
        /// The name of the variable description source file name.
        /// </value>
        string VariableDescriptionFilePathName { get; set; }

        /// <summary>
        /// Gets or sets the variable description file write access date.
        /// </summary>
        /// <value>
        /// The variable description file write access date.
        /// </value>
        string VariableDescriptionFileDate { get; set; }

        /// <summary>
        /// Retrieve the creating instance of the variable description.
        /// </summary>
        string VariableDescriptionFileType { get; set; }

        /// <summary>
        /// Device creator name.
        /// </summary>
        /// <value>
        /// The device creator.
        /// </value>
        string VariableDescriptionFileCreatedBy { get; set; }         
    }
}
