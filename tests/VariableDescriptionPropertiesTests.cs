/*
 * Tests drive VariableDescriptionProperties the way the host does: Init with host properties,
 * SetVariableDescription with a navigator item carrying a description, then
 * TypeDescriptor.GetProperties for the grid's rows. NewDescription builds the same fixture each
 * time, with two related files, EPROM values and four meta informations, one of them internal.
 * Select and Rows wrap the selection and the row lookup. The asserts pin down which rows exist,
 * their texts, values and read-only state, how edits reach the stub description, and the names
 * PropertyChanged reports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using torneTec.Common.BasicVarDesc;
using torneTec.ProjectExperimentInternalLib5;
using Xunit;

/// <summary>
/// Runs all test classes of the assembly one after another, so these tests and the WinForms window
/// tests never run at once.
/// </summary>
[ assembly: CollectionBehavior( DisableTestParallelization = true ) ]

namespace torneTec.VariablesManagementLibrary.Tests
{
    /// <summary>
    /// The library as the host joins it: Init, SetVariableDescription, then the grid's
    /// TypeDescriptor.GetProperties.
    /// </summary>
    public class VariableDescriptionPropertiesTests
    {
        /// <summary>
        /// Mirrors the example's host properties; Select sets all of them but the path.
        /// </summary>
        private class HostProperties : IVariableDescriptionProperties
        {
            public string VariableDescriptionFilePathName { get; set; }
            public string VariableDescriptionFileDate { get; set; }
            public string VariableDescriptionFileType { get; set; }
            public string VariableDescriptionFileCreatedBy { get; set; }
        }

        private static VariableDescription NewDescription()
        {
            VariableDescription description = new VariableDescription();
            // Of these two files, the grid's path row is expected to show only the first,
            // /vd/first.xml.
            description.RelatedFiles.Add( new RelatedFile { FilePathName = "/vd/first.xml" } );
            description.RelatedFiles.Add( new RelatedFile { FilePathName = "/vd/second.xml" } );
            description.Information.EPROMIdentifier = "EPK_0815";
            // 0x8000 passes the stub's check: the prefix is stripped and 8000 parses as hex.
            description.Information.EPROMIdentifierAddress = "0x8000";
            // Id 20481 is the stub resource's Project id, so this entry is expected back under the
            // name Project, not ProjectRaw; the internal entry added last is expected to be left
            // out.
            AddMeta( description, 20481, "ProjectRaw", VDAccessibilityConstants.dvaAccessReadOnly, VDMetaInformationVisibilityConstants.al11User );
            AddMeta( description, 7, "Revision", VDAccessibilityConstants.dvaAccessReadWrite, VDMetaInformationVisibilityConstants.al11User );
            AddMeta( description, 8, "Key", VDAccessibilityConstants.dvaAccessWriteOnly, VDMetaInformationVisibilityConstants.al11User );
            AddMeta( description, 9, "Internal", VDAccessibilityConstants.dvaAccessReadWrite, VDMetaInformationVisibilityConstants.al11Internal );
            return description;
        }

        private static void AddMeta( VariableDescription description, int id, string name, VDAccessibilityConstants accessibility, VDMetaInformationVisibilityConstants visibility )
        {
            // Each value is the name plus " value", so Revision reads "Revision value".
            description.Information.MetaInformations.Add( new MetaInformation { ID = id, Name = name, Value = name + " value", Accessibility = accessibility, Visibility = visibility } );
        }

        private static VariableDescriptionProperties Select( VariableDescription description, int flags )
        {
            VariableDescriptionProperties properties = new VariableDescriptionProperties();
            properties.Init( new HostProperties { VariableDescriptionFileDate = "2026-12-01 10:00", VariableDescriptionFileType = "XML", VariableDescriptionFileCreatedBy = "Generator 2" } );
            properties.SetVariableDescription( new DSNavigatorItem { Flags = flags, UserDataUnknown = description } );
            return properties;
        }

        private static PropertyDescriptorCollection Rows( VariableDescriptionProperties properties )
        {
            // Only browsable properties are returned, and these are the rows the tests look up by
            // name.
            return TypeDescriptor.GetProperties( properties, new Attribute[] { BrowsableAttribute.Yes } );
        }

        [ Fact ]
        public void SelectingADescriptionKeepsTheItemAndCollectsItsUserMetaInformations()
        {
            VariableDescriptionProperties properties = new VariableDescriptionProperties();
            properties.Init( new HostProperties() );
            DSNavigatorItem item = new DSNavigatorItem { Flags = 0x13, UserDataUnknown = NewDescription() };
            properties.SetVariableDescription( item );

            // The item itself is expected back, not the description inside it; flags 0x13 leave
            // the description editable.
            Assert.Same( item, properties.GetVariableDescription() );
            Assert.False( properties.IsReadOnly );
            Assert.Equal( new[] { "Project", "Revision", "Key" }, properties.GetMetaInformations().Select( info => info.Name ) );

            // Selecting again after a fresh Init is expected to rebuild the list, giving three
            // entries rather than six; flags 0x0F make it read-only.
            properties.Init( new HostProperties() );
            properties.SetVariableDescription( new DSNavigatorItem { Flags = 0x0F, UserDataUnknown = NewDescription() } );
            Assert.True( properties.IsReadOnly );
            Assert.Equal( 3, properties.GetMetaInformations().Count );

            // An object that is no navigator item is expected to clear the selection rather than
            // throw.
            properties.SetVariableDescription( "no navigator item" );
            Assert.Null( properties.GetVariableDescription() );
            Assert.Null( properties.VariableDescription );
        }

        [ Fact ]
        public void TheGridListsTheLocalizedRowsOfTheDescription()
        {
            VariableDescriptionProperties properties = Select( NewDescription(), 0x10 );
            PropertyDescriptorCollection rows = Rows( properties );

            // Nine rows, sorted ordinally: two EPROM rows, the three user meta informations and
            // the four file rows; the internal entry has no row.
            Assert.Equal( new[] { "EpromIdentifier", "EpromIdentifierAddress", "Key", "Project", "Revision", "VariableDescriptionFileCreatedBy", "VariableDescriptionFileDate", "VariableDescriptionFilePathName", "VariableDescriptionFileType" },
                rows.Cast<PropertyDescriptor>().Select( row => row.Name ).OrderBy( name => name, StringComparer.Ordinal ) );
            Assert.Equal( "/vd/first.xml", rows[ "VariableDescriptionFilePathName" ].GetValue( properties ) );
            Assert.Equal( "2026-12-01 10:00", rows[ "VariableDescriptionFileDate" ].GetValue( properties ) );
            Assert.Equal( "XML", rows[ "VariableDescriptionFileType" ].GetValue( properties ) );
            Assert.Equal( "Generator 2", rows[ "VariableDescriptionFileCreatedBy" ].GetValue( properties ) );

            // Category, display name and description are expected to be the library's localized
            // texts, not the property names.
            PropertyDescriptor address = rows[ "EpromIdentifierAddress" ];
            Assert.Equal( "EPROM", address.Category );
            Assert.Equal( "EPROM identifier start address", address.DisplayName );
            Assert.Equal( "Start address of the EPROM identifier.", address.Description );
            Assert.Equal( "Properties", rows[ "VariableDescriptionFilePathName" ].Category );
            Assert.Equal( "Variable description source", rows[ "VariableDescriptionFilePathName" ].DisplayName );
            Assert.Equal( "Meta informations", rows[ "Revision" ].Category );
        }

        [ Fact ]
        public void AnEpromValueTheDescriptionLacksDropsItsRow()
        {
            // An empty description has no EPROM values, so both Safe getters give null, and it has
            // no related file, so the path row reads an empty string.
            VariableDescriptionProperties properties = Select( new VariableDescription(), 0x10 );
            PropertyDescriptorCollection rows = Rows( properties );

            Assert.Null( rows[ "EpromIdentifier" ] );
            Assert.Null( rows[ "EpromIdentifierAddress" ] );
            Assert.Equal( "", rows[ "VariableDescriptionFilePathName" ].GetValue( properties ) );
        }

        [ Fact ]
        public void EditedEpromValuesReachTheDescriptionAndRejectedOnesLeaveTheOldValue()
        {
            VariableDescription description = NewDescription();
            VariableDescriptionProperties properties = Select( description, 0x10 );
            PropertyDescriptorCollection rows = Rows( properties );

            rows[ "EpromIdentifier" ].SetValue( properties, "EPK_4711" );
            rows[ "EpromIdentifierAddress" ].SetValue( properties, "1F00" );
            Assert.Equal( "EPK_4711", description.Information.EPROMIdentifierSafe );
            Assert.Equal( "1F00", description.Information.EPROMIdentifierAddressSafe );

            // The stub throws on the empty identifier and on G0, which is not hex once 0x is
            // stripped; the test expects SetValue to return anyway and the old values to stay.
            rows[ "EpromIdentifier" ].SetValue( properties, "" );
            rows[ "EpromIdentifierAddress" ].SetValue( properties, "0xG0" );
            Assert.Equal( "EPK_4711", rows[ "EpromIdentifier" ].GetValue( properties ) );
            Assert.Equal( "1F00", rows[ "EpromIdentifierAddress" ].GetValue( properties ) );
        }

        [ Fact ]
        public void MetaRowsAreReadAndWrittenAndLockedByEditabilityAndAccessibility()
        {
            VariableDescription description = NewDescription();
            VariableDescriptionProperties properties = Select( description, 0x10 );
            PropertyDescriptorCollection rows = Rows( properties );

            Assert.Equal( "Revision value", rows[ "Revision" ].GetValue( properties ) );
            rows[ "Revision" ].SetValue( properties, "B" );
            // Index 1 is Revision, the second entry NewDescription adds.
            Assert.Equal( "B", description.Information.MetaInformations[ 1 ].Value );
            // With flags 0x10, only the read-only Project is locked; the write-only Key stays
            // writable.
            Assert.True( rows[ "Project" ].IsReadOnly );
            Assert.False( rows[ "Revision" ].IsReadOnly );
            Assert.False( rows[ "Key" ].IsReadOnly );
            // Index 1 of the collected list is also Revision, because Project stays first and the
            // internal entry is dropped.
            MetaInformationItem revision = properties.GetMetaInformations()[ 1 ];
            // Builds the descriptor directly with two constructor forms, one of them with a null
            // middle argument, and expects the same value and writability as the grid's row.
            Assert.Equal( "B", new VariableDescriptionPropertyDescriptor( rows[ "Revision" ], revision ).GetValue( properties ) );
            Assert.False( new VariableDescriptionPropertyDescriptor( rows[ "Revision" ], null, revision ).IsReadOnly );

            // Flags 0x0F are expected to lock Revision and Key as well, whatever their
            // accessibility.
            PropertyDescriptorCollection lockedRows = Rows( Select( NewDescription(), 0x0F ) );
            Assert.True( lockedRows[ "Revision" ].IsReadOnly );
            Assert.True( lockedRows[ "Key" ].IsReadOnly );
        }

        [ Fact ]
        public void EachNotificationRaisesPropertyChangedWithItsPropertyName()
        {
            VariableDescriptionProperties properties = Select( NewDescription(), 0x10 );
            List<string> changed = new List<string>();
            properties.PropertyChanged += ( sender, e ) => changed.Add( e.PropertyName );
            IVariableDescriptionNotify notify = properties;

            notify.OnVariableDescriptionFilePathNameChanged();
            notify.OnVariableDescriptionFileDateChanged();
            notify.OnVariableDescriptionFileTypeChanged();
            notify.OnVariableDescriptionFileCreatedByChanged();

            // The names are expected in call order, and each must match the name of a browsable
            // row.
            Assert.Equal( new[] { "VariableDescriptionFilePathName", "VariableDescriptionFileDate", "VariableDescriptionFileType", "VariableDescriptionFileCreatedBy" }, changed );
            foreach( string name in changed )
                Assert.NotNull( Rows( properties )[ name ] );
        }
    }
}
