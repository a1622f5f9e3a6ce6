// Stand-in for the maker's torneTec.Visualization.PropertyGrid library, which no registry serves:
// the Localizable... attributes read their text from the named resources of the named assembly, so
// any property grid shows it; the other attributes only hold their values.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace torneTec.Visualization.PropertyGrid
{
    internal static class LocalizedText
    {
        /// <summary>
        /// Looks up a string of the named resources; the name itself where none is found.
        /// </summary>
        public static string Get( string name, string resourceBaseName, string assemblyName )
        {
            ResourceManager resourceManager = new ResourceManager( resourceBaseName, Assembly.Load( assemblyName ) );
            return resourceManager.GetString( name ) ?? name;
        }
    }

    public class LocalizableCategoryAttribute : CategoryAttribute
    {
        private string resourceBaseName;
        private string assemblyName;

        public LocalizableCategoryAttribute( string name, string resourceBaseName, string assemblyName, int order ) : base( name )
        {
            this.resourceBaseName = resourceBaseName;
            this.assemblyName = assemblyName;
            Order = order;
        }

        public int Order { get; private set; }

        protected override string GetLocalizedString( string value )
        {
            return LocalizedText.Get( value, resourceBaseName, assemblyName );
        }
    }

    public class LocalizableDisplayNameAttribute : DisplayNameAttribute
    {
        private string resourceBaseName;
        private string assemblyName;

        public LocalizableDisplayNameAttribute( string name, string resourceBaseName, string assemblyName ) : base( name )
        {
            this.resourceBaseName = resourceBaseName;
            this.assemblyName = assemblyName;
        }

        public override string DisplayName
        {
            get { return LocalizedText.Get( DisplayNameValue, resourceBaseName, assemblyName ); }
        }
    }

    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private string resourceBaseName;
        private string assemblyName;

        public LocalizableDescriptionAttribute( string name, string resourceBaseName, string assemblyName ) : base( name )
        {
            this.resourceBaseName = resourceBaseName;
            this.assemblyName = assemblyName;
        }

        public override string Description
        {
            get { return LocalizedText.Get( DescriptionValue, resourceBaseName, assemblyName ); }
        }
    }

    public class SortOrderAttribute : Attribute
    {
        public SortOrderAttribute( int order )
        {
            Order = order;
        }

        public int Order { get; private set; }
    }

    public class HelpIDAttribute : Attribute
    {
        public HelpIDAttribute( int id )
        {
            ID = id;
        }

        public int ID { get; private set; }
    }

    public class DependencyInvokeBindingAttribute : Attribute
    {
        public DependencyInvokeBindingAttribute( string propertyName, bool value )
        {
            PropertyName = propertyName;
            Value = value;
        }

        public string PropertyName { get; private set; }
        public bool Value { get; private set; }
    }
}
