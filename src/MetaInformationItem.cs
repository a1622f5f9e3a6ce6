using torneTec.Common.BasicVarDesc;
using torneTec.Common.ManagedResources;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace torneTec.VariablesManagementLibrary
{
    /// <summary>
    /// Variable description meta information item
    /// </summary>
    public class MetaInformationItem
    {
        private MetaInformation metaInformation;
        private bool            isReadOnly;

        /// <summary>
        /// Initializes a new instance of the <see cref="MetaInformationItem"/> class.
        /// </summary>
        public MetaInformationItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MetaInformationItem"/> class.
        /// </summary>
        /// <param name="metaInformation">The corresponding <see cref="MetaInformation"/> object </param>
        /// <param name="isReadOnly"><b>true</b> if writing is not allowed, otherwise <b>false</b>.</param>
        public MetaInformationItem( MetaInformation metaInformation, bool isReadOnly )
        {
            this.metaInformation = metaInformation;
            this.isReadOnly      = isReadOnly;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                // Falls back to the raw meta name when no resource entry matches the ID.
                string name = metaInformation.Name;

                // List all properties of the class
                foreach( PropertyInfo info in typeof( Resource ).GetProperties() )
                {
                    // All unmanaged Id's have a suffix
                    if( info.Name.EndsWith( "__UnmanagedID" ) )
                    {
                        // Static properties are read by reflection with a null target. The value's
                        // text is compared with the ID's text.
                        object value = typeof( Resource ).InvokeMember( info.Name, BindingFlags.GetProperty, null, null, null );
                        if( value.ToString() == metaInformation.ID.ToString() )
                        {
                            string searchString = info.Name;
                            // The companion property name drops the suffix: "X__UnmanagedID" maps
                            // to "X". If several entries match, the last one wins.
                            searchString = searchString.Replace( "__UnmanagedID", "" );
                            value = typeof( Resource ).InvokeMember( searchString, BindingFlags.GetProperty, null, null, null );
                            name = value.ToString();
                        }
                    }
                }

                return name;
            }
            set
            {
                metaInformation.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value
        {
            get
            {
                // ToString is called on the stored value, so a null Value would throw here.
                return metaInformation.Value.ToString();
            }
            set
            {
                metaInformation.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this item is read only.
        /// </summary>
        /// <value>
        /// <b>true</b> if this item is read only, otherwise <b>false</b>.
        /// </value>
        public bool IsReadOnly
        {
            get
            {
                // Defaults to read-only. Accessibility is consulted only when the item was created
                // editable.
                bool isReadOnly = true;

                if( this.isReadOnly == false )
                {
                    try
                    {
                        switch( metaInformation.Accessibility )
                        {
                            case VDAccessibilityConstants.dvaAccessReadOnly:
                                isReadOnly = true;
                                break;
                            case VDAccessibilityConstants.dvaAccessReadWrite:
                                isReadOnly = false;
                                break;
                            // Write-only entries are treated as editable in the grid.
                            case VDAccessibilityConstants.dvaAccessWriteOnly:
                                isReadOnly = false;
                                break;
                            default:
                                isReadOnly = true;
                                break;
                        }
                    }
                    catch( Exception exc )
                    {
                        System.Diagnostics.Debug.WriteLine( exc.Message );
                    }
                }
                return isReadOnly;
            }
            set
            {
                // The setter changes the underlying Accessibility, not the flag captured at
                // construction.
                if( value == true )
                {
                    metaInformation.Accessibility = VDAccessibilityConstants.dvaAccessReadOnly;
                }
                else
                {
                    metaInformation.Accessibility = VDAccessibilityConstants.dvaAccessReadWrite;
                }
            }
        }
    }
}
