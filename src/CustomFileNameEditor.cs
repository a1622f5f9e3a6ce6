using System;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace torneTec.VariablesManagementLibrary
{
    /// <summary>
    /// Provides a user interface (UI) for setting a custom file name using an open file dialog.
    /// </summary>
    public class CustomFileNameEditor : UITypeEditor
    {
        private string customFilter = "Variable Description Files (*.*)|*.*";

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFileNameEditor"/> class.
        /// </summary>
        public CustomFileNameEditor() : base()
        {
        }

        /// <summary>
        /// Gets or sets the filter string that determines what file types can be selected.
        /// </summary>
        /// <value>
        /// The filter string that determines what file types can be selected in the form:
        /// "Display name and/or description (*.file type or *.file type)|*.file type or *.file type".
        /// </value>
        /// <remarks>
        ///   <para>
        ///     To specify more than one filter, separate entries with the "|" character..
        ///   </para>
        ///   <para>
        ///     The first part of the string is the display name, the second part indicates 
        ///     for which files to search.
        ///   </para>
        /// </remarks>
        [ DefaultValue( "Variable Description Files (*.*)|*.*" ) ]
        public string CustomFilter
        {
            get { return customFilter; }
            set { customFilter = value; }
        }

        /// <summary>
        /// Retrieves the editing style of the item.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that can be used to gain additional context information.</param>
        /// <returns>The editing style of the item.</returns>
        public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the specified object's value using the editor style indicated by the <see cref="GetEditStyle(ITypeDescriptorContext)"/> method, 
        /// which defaults to the UITypeEditorEditStyle.Modal.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
        /// <param name="value">The object to edit.</param>
        /// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
        /// <remarks>Clients may attempt to call the UITypeEditor.EditValue(Object) method if the UITypeEditor.GetEditStyle() on a 
        /// type editor returns a style other than None or the type editor's GetEditStyle() has not been implemented. In this case, 
        /// EditValue defaults to a modal editor style.</remarks>
        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
        {
            object result = value;
            // The value must be a string path. The extension includes the dot, so "a.xml" gives
            // ".xml" and a filter of "(*.xml)|*.xml"; a path with no extension gives "(*)|*".
            string extension = Path.GetExtension( ( string ) value );

            // This overwrites any CustomFilter set earlier, so the filter always follows the
            // current value's extension.
            customFilter = "Variable Description Files (*" + extension + ")|*" + extension;

            // Create the open file dialog
            using( OpenFileDialog fileDialog = new OpenFileDialog() )
            {
                fileDialog.Filter = CustomFilter;

                // Show the open file dialog
                if( fileDialog.ShowDialog() == DialogResult.OK )
                {
                    // On cancel the original value is returned unchanged.
                    result = fileDialog.FileName;
                }
            }
            return result;
        }
    }
}
