/*
 * Presents one variable description, reached through a navigator item, as rows of a property grid.
 * Init stores the host's properties object and empties the meta information list, and
 * SetVariableDescription then stores the navigator item, sets the read-only state from its flags
 * and wraps each user-visible meta information in a MetaInformationItem. GetProperties merges the
 * class's own properties that have a non-null value with one VariableDescriptionPropertyDescriptor
 * per wrapped item. The notify methods raise PropertyChanged under the matching property names.
 * Init must come first, since the date, type and creator getters and the path and date setters go
 * through the object it stores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using torneTec.Common.BasicVarDesc;
using torneTec.ProjectExperimentInternalLib5;
using torneTec.Visualization.PropertyGrid;
using torneTec.VariablesManagementLibrary.Properties;
using torneTec.Visualization;
using System.Windows;

namespace torneTec.VariablesManagementLibrary
{
    /// <summary>
    /// Variable management item properties for the MAPort plugin.
    /// </summary>
    [ ComVisible( true ) ]
    [ ClassInterface( ClassInterfaceType.None ) ]
    public class VariableDescriptionProperties : 
        CustomTypeDescriptor,
        INotifyPropertyChanged,
        IVariableDescriptionInit, 
        IVariableDescriptionNotify
    {
        /// <summary>
        /// Set only by Init and null before it; the file date, type and creator getters read from
        /// it, and the path and date setters write to it.
        /// </summary>
        private IVariableDescriptionProperties _variableDescriptionProperties;
        /// <summary>
        /// Null when no navigator item has been set or when the last argument to
        /// SetVariableDescription was not an IDSNavigatorItem.
        /// </summary>
        private IDSNavigatorItem _variableDescriptionNavigatorItem;

        /// <summary>
        /// Emptied only by Init and appended to by SetVariableDescription, so calling
        /// SetVariableDescription twice without Init adds every item a second time.
        /// </summary>
        private List<MetaInformationItem> _metaInformations = new List<MetaInformationItem>();
        /// <summary>
        /// Starts as true, so the meta rows stay read-only until a navigator item carrying the flag
        /// checked below arrives.
        /// </summary>
        private bool isReadOnly = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableDescriptionProperties"/> class.
        /// </summary>
        public VariableDescriptionProperties()
        {
        }

        /// <summary>
        /// Initializes the specified properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public void Init(IVariableDescriptionProperties properties)
        {
            // Must run before the date, type and creator getters are read, because they
            // dereference this object.
            _variableDescriptionProperties = properties;
            // Drops the items of the previous description so that GetProperties does not show them
            // next to the new ones.
            _metaInformations.Clear();
        }

        public void SetVariableDescription( object navigatoritem )
        {
            // A non-navigator argument leaves the field null, which skips everything below and
            // makes VariableDescription return null.
            _variableDescriptionNavigatorItem = navigatoritem as IDSNavigatorItem;
            if( _variableDescriptionNavigatorItem != null )
            {
                // Only bit 0x10 of Flags is tested: Flags 0x12 gives 0x12 & 0x10 = 0x10, so the
                // items become writable, while Flags 0x02 gives 0 and they stay read-only.
                if( (_variableDescriptionNavigatorItem.Flags & 0x10) != 0 )
                {
                    IsReadOnly = false;
                }
                else
                {
                    IsReadOnly = true;
                }

                // VariableDescription repeats its cast on every access, and a navigator item whose
                // user data is not a VariableDescription yields no meta items at all.
                if( VariableDescription != null )
                {
                    foreach( MetaInformation metaInfo in VariableDescription.Information.MetaInformations )
                    {
                        try
                        {
                            // Only meta information with the al11User visibility becomes a row,
                            // and every other visibility is skipped.
                            if( VDMetaInformationVisibilityConstants.al11User == metaInfo.Visibility )
                            {
                                // The current IsReadOnly is handed over and fixed in the item, and
                                // MetaInformationItem still checks the entry's own accessibility
                                // when this value is false.
                                MetaInformationItem newInfo = new MetaInformationItem( metaInfo, IsReadOnly );
                                _metaInformations.Add( newInfo );
                            }
                        }
                        catch( Exception exc )
                        {
                            // A failure on one meta information is only written to the debug
                            // output, and the loop goes on with the next one.
                            System.Diagnostics.Debug.WriteLine( exc.Message );
                        }
                    }
                }
            }
        }
        
        public object GetVariableDescription()
        {
            // Returns the stored item as passed in, or null if the last argument was not a
            // navigator item.
            return _variableDescriptionNavigatorItem;
        }


        [ Browsable( false ) ]
        public VariableDescription VariableDescription
        {
            get
            {
                VariableDescription variableDescription = null;

                if( _variableDescriptionNavigatorItem != null )
                {
                    // The cast yields null when the user data is of another type, and each getter
                    // below then falls back to an empty string.
                    variableDescription = _variableDescriptionNavigatorItem.UserDataUnknown as VariableDescription;
                }
                return variableDescription;
            }
        }

        /// <summary>
        /// Gets the meta information items.
        /// </summary>
        /// <returns>The list of meta information items.</returns>
        public List<MetaInformationItem> GetMetaInformations()
        {
            // Hands out the field itself, so any change a caller makes to this list also changes
            // the rows GetProperties builds.
            return _metaInformations;
        }

        #region IVariableDescriptionNotify Members

        /// <summary>
        /// Called when variable description file path name changed.
        /// </summary>
        public void OnVariableDescriptionFilePathNameChanged()
        {
            // Each name raised here matches a property of this class, so a listener bound to that
            // property knows which row to read again.
            OnPropertyChanged( "VariableDescriptionFilePathName" );
        }

        /// <summary>
        /// Called when variable description file date changed.
        /// </summary>
        public void OnVariableDescriptionFileDateChanged()
        {
            OnPropertyChanged( "VariableDescriptionFileDate" );
        }

        /// <summary>
        /// Called when variable description file type changed.
        /// </summary>
        public void OnVariableDescriptionFileTypeChanged()
        {
            OnPropertyChanged( "VariableDescriptionFileType" );
        }

        /// <summary>
        /// Called when variable description file created by changed.
        /// </summary>
        public void OnVariableDescriptionFileCreatedByChanged()
        {
            OnPropertyChanged( "VariableDescriptionFileCreatedBy" );
        }
        #endregion

        /// <summary>
        /// Called when a variable description has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected internal void OnPropertyChanged( string propertyName )
        {
            // With no subscribers this does nothing.
            if( PropertyChanged != null )
            {
                PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }

        /// <summary>
        /// Gets the property descriptor collection.
        /// </summary>
        /// <returns>The property descriptor collection.</returns>
        public override PropertyDescriptorCollection GetProperties()
        {
            // Passing true skips the custom type descriptor, so this call reflects the declared
            // properties and does not call back into this override.
            PropertyDescriptorCollection classProperties = TypeDescriptor.GetProperties( this, true );
            PropertyDescriptorCollection gridProperties = new PropertyDescriptorCollection( null );

            foreach( PropertyDescriptor propertyDescriptor in classProperties )
            {
                // Calls every getter. A property whose value is null is dropped:
                // VariableDescription when no description is set, and EpromIdentifier or its
                // address when the safe value is not a string.
                if( propertyDescriptor.GetValue( this ) != null )
                    gridProperties.Add( propertyDescriptor );
            }

            // One array is shared by all meta rows and places them in the meta information
            // category with order 50.
            Attribute[] attributes = new Attribute[]
            {
                new LocalizableCategoryAttribute( "PropertyGridCategoryMetaInformation", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary", 50 ),
                new BrowsableAttribute( true ),
                new DependencyInvokeBindingAttribute( "IsReadOnly", false )
            };

            // Rows follow the list order, and each one reads and writes its MetaInformationItem
            // directly.
            foreach( MetaInformationItem info in _metaInformations )
            {
                // info.Name may be a resource text looked up from the entry's ID rather than the
                // raw meta information name.
                gridProperties.Add( new VariableDescriptionPropertyDescriptor( info.Name, attributes, info ) );
            }

            return gridProperties;
        }

        /// <summary>
        /// Gets the property descriptor collection, as a property grid asks for it.
        /// </summary>
        /// <param name="attributes">The attributes to filter by.</param>
        /// <returns>The property descriptor collection.</returns>
        public override PropertyDescriptorCollection GetProperties( Attribute[] attributes )
        {
            // The caller filters the rows by the attributes.
            return GetProperties();
        }

        /// <summary>
        /// Gets the property owner.
        /// </summary>
        /// <param name="pd"></param>
        /// <returns>The property owner</returns>
        public override object GetPropertyOwner( PropertyDescriptor pd )
        {
            // Every descriptor, including the meta rows, is given this object as its owner.
            return this;
        }

        [ Browsable( false ) ]
        public bool IsReadOnly
        {
            get { return isReadOnly; }
            // Changing this afterwards does not reach MetaInformationItems already built, since
            // each one keeps the value it got in its constructor.
            set { isReadOnly = value; }
        }


        /// <summary>
        /// Gets or sets the name of variable description source file name.
        /// </summary>
        /// <value>
        /// The name of the variable description source file name.
        /// </value>
        [ ReadOnly( true ) ]
        [ LocalizableCategory( "PropertyGridCategoryGeneralProperties", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary", 1000 ) ]
        [ LocalizableDisplayName( "PropertyGridPropertyVariableDescriptionSource", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ LocalizableDescription( "PropertyGridPropertyVariableDescriptionSourceDescription", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ SortOrder( 100 ) ]
        [ HelpID( 335544320 ) ]
        [ DependencyInvokeBinding( "IsReadOnly", false ) ]
        public string VariableDescriptionFilePathName
        {
            get
            {
                string variableDescriptionFilePathName = String.Empty;

                // The path comes from the first related file only; with no description, no related
                // files or a null first entry it stays empty.
                if( VariableDescription != null && VariableDescription.RelatedFiles.Count > 0 )
                {
                    RelatedFile file = VariableDescription.RelatedFiles[ 0 ];
                    if( file != null )
                        variableDescriptionFilePathName = file.FilePathName;
                }

                return variableDescriptionFilePathName;
            }
            set
            {
                // The getter does not read this value back, so the row shows the path of the first
                // related file; it needs Init to have run.
                _variableDescriptionProperties.VariableDescriptionFilePathName = value;
            }
        }

        /// <summary>
        /// Gets or sets the variable description file write access date.
        /// </summary>
        /// <value>
        /// The variable description file write access date.
        /// </value>
        [ ReadOnly( true ) ]
        [ LocalizableCategory( "PropertyGridCategoryGeneralProperties", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary", 1000 ) ]
        [ LocalizableDisplayName( "PropertyGridPropertyVariableDescriptionFileDate", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ LocalizableDescription( "PropertyGridPropertyVariableDescriptionFileDateDescription", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ SortOrder( 80 ) ]
        [ HelpID( 335544321 ) ]
        [ DependencyInvokeBinding( "IsReadOnly", false ) ]
        public string VariableDescriptionFileDate
        {
            get
            {
                string date = string.Empty;

                if( VariableDescription != null )
                {
                    // The date is read from the host only when a description is present, so an
                    // empty string means no description or an empty value from the host.
                    date = _variableDescriptionProperties.VariableDescriptionFileDate;
                }

                return date;
            }
            set
            {
                // Forwarded to the host without checking for a description, and it needs Init to
                // have run.
                _variableDescriptionProperties.VariableDescriptionFileDate = value;
            }
        }

        /// <summary>
        /// Retrieve the creating instance of the variable description.
        /// </summary>
        [ LocalizableCategory( "PropertyGridCategoryGeneralProperties", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary", 1000 ) ]
        [ LocalizableDisplayName( "PropertyGridPropertyVariableDescriptionFileType", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ LocalizableDescription( "PropertyGridPropertyVariableDescriptionFileTypeDescription", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ SortOrder( 50 ) ]
        [ HelpID( 335544322 ) ]
        [ DependencyInvokeBinding( "IsReadOnly", false ) ]
        public string VariableDescriptionFileType
        {
            // With no setter the grid can only show this value.
            get
            {
                string fileType = string.Empty;

                if( VariableDescription != null )
                {
                    // Like the date, this is read from the host object and not from the variable
                    // description.
                    fileType = _variableDescriptionProperties.VariableDescriptionFileType;
                }

                return fileType;
            }
        }

        /// <summary>
        /// Device creator name.
        /// </summary>
        /// <value>
        /// The device creator.
        /// </value>
        [ LocalizableCategory( "PropertyGridCategoryGeneralProperties", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary", 1000 ) ]
        [ LocalizableDisplayName( "PropertyGridPropertyVariableDescriptionFileCreatedBy", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ LocalizableDescription( "PropertyGridPropertyVariableDescriptionFileCreatedByDescription", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ SortOrder( 30 ) ]
        [ HelpID( 335544323 ) ]
        [ DependencyInvokeBinding( "IsReadOnly", false ) ]
        public string VariableDescriptionFileCreatedBy
        {
            // With no setter the grid can only show this value.
            get
            {
                string createdBy = string.Empty;

                if( VariableDescription != null )
                {
                    // Read from the host object only when a description is present.
                    createdBy = _variableDescriptionProperties.VariableDescriptionFileCreatedBy;
                }

                return createdBy;
            }
        }

        /// <summary>
        /// EPROM identifier.
        /// </summary>
        /// <value>
        /// The EPROM identifier.
        /// </value>
        [ LocalizableCategory( "PropertyGridCategoryEPK", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary", 100 ) ]
        [ LocalizableDisplayName( "PropertyGridPropertyEPROMIdentifier", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ LocalizableDescription( "PropertyGridPropertyEPROMIdentifierDescription", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ HelpID( 335544324 ) ]
        [ DependencyInvokeBinding( "IsReadOnly", false ) ]
        public string EpromIdentifier
        {
            get
            {
                string epromIdentifier = string.Empty;

                if( VariableDescription != null )
                {
                    // A safe value that is not a string becomes null here, which makes
                    // GetProperties drop this row.
                    epromIdentifier = VariableDescription.Information.EPROMIdentifierSafe as string;
                }

                return epromIdentifier;
            }
            set
            {
                // Any error while writing the identifier goes only to the debug output, so the
                // grid shows no error and the row keeps its old value on the next read.
                try
                {
                    if( VariableDescription != null )
                    {
                        VariableDescription.Information.EPROMIdentifier = value;
                    }
                }
                catch( Exception exc )
                {
                    System.Diagnostics.Debug.WriteLine( exc.Message );
                }
            }
        }

        /// <summary>
        /// Start EPROM identification address.
        /// </summary>
        /// <value>
        /// EPROM identification address.
        /// </value>
        [ LocalizableCategory( "PropertyGridCategoryEPK", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary", 100 ) ]
        [ LocalizableDisplayName( "PropertyGridPropertyEPROMIdentifierAddress", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ LocalizableDescription( "PropertyGridPropertyEPROMIdentifierAddressDescription", "torneTec.VariablesManagementLibrary.Properties.Resources", "VariablesManagementLibrary" ) ]
        [ HelpID( 335544325 ) ]
        [ DependencyInvokeBinding( "IsReadOnly", false ) ]
        public string EpromIdentifierAddress
        {
            get
            {
                string epromIdentifierAddress = string.Empty;

                if( VariableDescription != null )
                {
                    // Follows the same rule as the identifier: a non-string value becomes null and
                    // the row is dropped.
                    epromIdentifierAddress = VariableDescription.Information.EPROMIdentifierAddressSafe as string;
                }

                return epromIdentifierAddress;
            }
            set
            {
                // Errors are handled as in the identifier setter: they are written to the debug
                // output and nothing else happens.
                try
                {
                    if( VariableDescription != null )
                    {
                        VariableDescription.Information.EPROMIdentifierAddress = value;
                    }
                }
                catch( Exception exc )
                {
                    System.Diagnostics.Debug.WriteLine( exc.Message );
                }
            }
        }

    #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

    #endregion


    }
}
