// Stand-in for the maker's torneTec.Common.BasicVarDesc library (variable descriptions), which no
// registry serves: plain data with the members that VariablesManagementLibrary calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace torneTec.Common.BasicVarDesc
{
    /// <summary>
    /// Accessibility of a meta information.
    /// </summary>
    public enum VDAccessibilityConstants
    {
        dvaAccessReadOnly,
        dvaAccessReadWrite,
        dvaAccessWriteOnly
    }

    /// <summary>
    /// Visibility of a meta information.
    /// </summary>
    public enum VDMetaInformationVisibilityConstants
    {
        al11User,
        al11Internal
    }

    /// <summary>
    /// A variable description with its information and related files.
    /// </summary>
    public class VariableDescription
    {
        private VariableDescriptionInformation information = new VariableDescriptionInformation();
        private List<RelatedFile> relatedFiles = new List<RelatedFile>();

        public VariableDescriptionInformation Information
        {
            get { return information; }
        }

        public List<RelatedFile> RelatedFiles
        {
            get { return relatedFiles; }
        }
    }

    /// <summary>
    /// The information of a variable description: meta informations and the EPROM identification.
    /// </summary>
    public class VariableDescriptionInformation
    {
        private List<MetaInformation> metaInformations = new List<MetaInformation>();
        private string epromIdentifier;
        private string epromIdentifierAddress;

        public List<MetaInformation> MetaInformations
        {
            get { return metaInformations; }
        }

        /// <summary>
        /// Sets the EPROM identifier; an empty identifier is rejected.
        /// </summary>
        public string EPROMIdentifier
        {
            set
            {
                if( String.IsNullOrEmpty( value ) )
                    throw new ArgumentException( "The EPROM identifier must not be empty." );
                epromIdentifier = value;
            }
        }

        /// <summary>
        /// Sets the EPROM identifier address; a value that is no hexadecimal number is rejected.
        /// </summary>
        public string EPROMIdentifierAddress
        {
            set
            {
                string digits = value ?? String.Empty;
                if( digits.StartsWith( "0x", StringComparison.OrdinalIgnoreCase ) )
                    digits = digits.Substring( 2 );
                ulong address;
                if( !UInt64.TryParse( digits, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out address ) )
                    throw new ArgumentException( "The EPROM identifier address is no hexadecimal number: " + value );
                epromIdentifierAddress = value;
            }
        }

        /// <summary>
        /// Gets the EPROM identifier, or null when the description has none.
        /// </summary>
        public object EPROMIdentifierSafe
        {
            get { return epromIdentifier; }
        }

        /// <summary>
        /// Gets the EPROM identifier address, or null when the description has none.
        /// </summary>
        public object EPROMIdentifierAddressSafe
        {
            get { return epromIdentifierAddress; }
        }
    }

    /// <summary>
    /// A named meta information of a variable description.
    /// </summary>
    public class MetaInformation
    {
        public string Name { get; set; }
        public int ID { get; set; }
        public object Value { get; set; }
        public VDAccessibilityConstants Accessibility { get; set; }
        public VDMetaInformationVisibilityConstants Visibility { get; set; }
    }

    /// <summary>
    /// A file that a variable description was read from.
    /// </summary>
    public class RelatedFile
    {
        public string FilePathName { get; set; }
    }
}
