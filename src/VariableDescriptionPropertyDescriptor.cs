using System;

namespace torneTec.VariablesManagementLibrary
{
    using System.ComponentModel;

    /// <summary>
    /// Property descriptor for custom properties.
    /// </summary>
    public class  VariableDescriptionPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Kept as passed in. Each constructor also sets metaInformation from it, which GetValue,
        /// SetValue and IsReadOnly rely on.
        /// </summary>
        private object metaInfo;
        private string metaInformationName;
        private MetaInformationItem metaInformation;

        /// <summary>
        /// Creates a custom property descriptor based on an existing property descriptor. IF any Attributes are supplied, they are merged with the Attributes of the old descriptor.
        /// </summary>
        /// <param name="member">The member to clone.</param>
        /// <param name="metaInfo">The variable description meta information..</param>
        public VariableDescriptionPropertyDescriptor( MemberDescriptor member, Object metaInfo ) : base( member )
        {
            this.metaInfo = metaInfo;
            metaInformation = metaInfo as MetaInformationItem;
        }
        
        /// <summary>
        /// Creates a custom property descriptor based on an existing property descriptor. IF any Attributes are supplied, they are merged with the Attributes of the old descriptor.
        /// </summary>
        /// <param name="member">The member to clone.</param>
        /// <param name="attributes">Attributes to merge.</param>
        /// <param name="metaInfo">The variable description meta information..</param>
        public VariableDescriptionPropertyDescriptor( MemberDescriptor member, Attribute[] attributes, object metaInfo )
            : base( member, attributes )
        {
            this.metaInfo = metaInfo;
            metaInformation = metaInfo as MetaInformationItem;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="VariableDescriptionPropertyDescriptor"/> class based on the given name.
        /// </summary>
        /// <param name="name">The name of the member to create.</param>
        /// <param name="attributes">The attributes of the member.</param>
        /// <param name="metaInfo">The variable description meta information.</param>
        public VariableDescriptionPropertyDescriptor(
            string name,
            Attribute[] attributes,
            object metaInfo )
            : base( name, attributes )
        {
            this.metaInfo = metaInfo;
            // The cast yields null for anything other than a MetaInformationItem.
            metaInformation = metaInfo as MetaInformationItem;
            metaInformationName = name;
        }

        /// <summary>
        /// When overridden in a derived class, returns whether resetting an object changes its value.
        /// </summary>
        /// <param name="component">The component to test for reset capability.</param>
        /// <returns><b>true</b> if resetting the component changes its value; otherwise, <b>false</b>.</returns>
        public override bool CanResetValue( object component )
        {
            // Meta rows have no default, so reset is never offered.
            return false;
        }

        /// <summary>
        /// When overridden in a derived class, gets the type of the component this property is bound to.
        /// </summary>
        /// <value>
        /// A System.Type that represents the type of component this property is bound to. When the System.ComponentModel.PropertyDescriptor.GetValue(System.Object) or System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object) methods are invoked, the object specified might be an instance of this type.
        /// </value>
        public override Type ComponentType
        {
            // Ties these descriptors to VariableDescriptionProperties, the owner returned by
            // GetPropertyOwner.
            get { return typeof( VariableDescriptionProperties ); }
        }

        /// <summary>
        /// When overridden in a derived class, gets the current value of the property on a component.
        /// </summary>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        /// <returns>
        /// The value of a property for a given component.
        /// </returns>
        public override object GetValue( object component )
        {
            // The component is ignored. The value always comes from the item captured at
            // construction.
            return metaInformation.Value;
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether this property is read-only.
        /// </summary>
        /// <returns>
        /// <b>true</b> if the property is read-only; otherwise, <b>false</b>.
        /// </returns>
        public override bool IsReadOnly
        {
            get
            {
                // Editability follows the item's own rule: it must be created editable and have a
                // writable accessibility.
                return metaInformation.IsReadOnly;
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets the type of the property.
        /// </summary>
        /// <value>
        /// A System.Type that represents the type of the property.
        /// </value>
        public override Type PropertyType
        {
            get { return typeof( string ); }
        }

        /// <summary>
        /// When overridden in a derived class, resets the value for this property of the component to the default value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be reset to the default value.</param>
        public override void ResetValue( object component )
        {
        }

        /// <summary>
        /// When overridden in a derived class, sets the value of the component to a different value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        public override void SetValue( object component, object value )
        {
            // The value is stored as text. ToString is called on it, so a null value would throw.
            metaInformation.Value = value.ToString();
        }

        /// <summary>
        /// When overridden in a derived class, determines a value indicating whether the value of this property needs to be persisted.
        /// </summary>
        /// <param name="component">The component with the property to be examined for persistence.</param>
        /// <returns>
        /// <b>true</b> if the property should be persisted; otherwise, <b>false</b>.
        /// </returns>
        public override bool ShouldSerializeValue( object component )
        {
            // Meta rows are never reported as needing persistence.
            return false;
        }
    }
}
