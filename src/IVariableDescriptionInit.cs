using System;
using System.Runtime.InteropServices;

namespace torneTec.VariablesManagementLibrary
{
    /// <summary>
    /// Definition of required variable description initialization functions for the 
    /// variable management plugin 
    /// </summary>
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    [ComVisible( true )]
    public interface IVariableDescriptionInit
    {
        /// <summary>
        /// Initializes the specified properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        void Init(IVariableDescriptionProperties properties);
        /// <summary>
        /// Sets the variable description.
        /// </summary>
        /// <param name="navigatoritem">Navigator item handle.</param>
        void SetVariableDescription(Object navigatoritem);
        /// <summary>
        /// Retrieves the variable description corresponding to the device with the plugin associated.
        /// </summary>
        /// <returns>
        /// Handle of the current variable description item.
        /// </returns>
        Object GetVariableDescription();
    }
}
