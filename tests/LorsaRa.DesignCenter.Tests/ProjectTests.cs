/*
 * Tests check how Project behaves: change events from its setters and from values held inside
 * them, culture text read through INameDescription, a save and load round trip through XmlFile, a
 * load that fails when Date is missing, and its listed properties with captions and groups. A
 * ResourceValue round trip is checked too. Each test writes to its own temporary file.
 */
namespace LorsaRa.DesignCenter.Tests {
    using LorsaRa.Common;
    using LorsaRa.Common.Collections;
    using LorsaRa.Common.PropertyDefinitions;
    using LorsaRa.Common.Serialization;
    using LorsaRa.Data;
    using LorsaRa.DesignCenter.Project;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using Xunit;

    public class ProjectTests : IDisposable {

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh empty temp file, and
        /// Dispose deletes it.
        /// </summary>
        private readonly String _file = Path.GetTempFileName();

        public void Dispose() {
            File.Delete( _file );
        }

        private static Project NewProject() {
            // The description holds & and < so the round trip shows XML special characters
            // survive, and the date carries milliseconds so the reloaded date must keep them to
            // compare equal.
            return new Project {
                Name = new MultiCulture<String> { Current = "Bridge" },
                Description = new MultiCulture<String> { Current = "Steel & <glass>" },
                Supplier = new Subject { Name = "Acme" },
                Customer = new Subject { Name = "City" },
                Date = new DateTime( 2026, 12, 13, 8, 30, 15, 123 )
            };
        }

        [Fact]
        public void SettersRaiseTheirChangesAndChangesInsideTheirValues() {
            var project = NewProject();
            var raised = new List<String>();
            project.PropertyChanged += ( sender, e ) => raised.Add( e.PropertyName );

            // Assigning the value a property already holds must raise no event.
            project.Date = project.Date;
            project.Supplier = project.Supplier;
            Assert.Empty( raised );

            var oldSupplier = project.Supplier;
            project.Supplier = new Subject();
            project.Supplier.Name = "Other";
            // Once replaced, the old supplier no longer forwards its changes, so the expected list
            // is Supplier for the swap, Supplier for the new subject's name, Name for the culture
            // text and Date.
            oldSupplier.Name = "No longer the supplier";
            project.Name.Current = "Tunnel";
            project.Date = project.Date.AddDays( 1 );

            Assert.Equal( new[] { "Supplier", "Supplier", "Name", "Date" }, raised );
        }

        [Fact]
        public void NameAndDescriptionAreTheCurrentCulturesText() {
            var project = new Project();
            // A new project has no Name set, and the interface gives null rather than throwing.
            Assert.Null( ( (INameDescription)project ).Name );

            project.Description = new MultiCulture<String> { Current = "Steel" };
            Assert.Equal( "Steel", ( (INameDescription)project ).Description );
        }

        [Fact]
        public void SavedAndLoadedBackIsTheSameProject() {
            var project = NewProject();
            XmlFile.Save( project, _file );

            var loaded = Assert.IsType<Project>( XmlFile.Load( _file ) );

            Assert.Equal( "Bridge", loaded.Name.Current );
            Assert.Equal( "Steel & <glass>", loaded.Description.Current );
            Assert.Equal( project.Date, loaded.Date );
            Assert.Equal( "Acme", loaded.Supplier.Name );
            Assert.Equal( "City", loaded.Customer.Name );

            var raised = new List<String>();
            // Changes inside Customer are still reported after loading, so loading wires up the
            // forwarding as the setters do.
            loaded.PropertyChanged += ( sender, e ) => raised.Add( e.PropertyName );
            loaded.Customer.Name = "Town";
            Assert.Equal( new[] { "Customer" }, raised );
        }

        [Fact]
        public void AFileWithoutDateFailsToLoad() {
            XmlFile.Save( NewProject(), _file );
            var document = XDocument.Load( _file );
            // Removes the element whose Name attribute is Date, and loading then throws
            // NullReferenceException.
            document.Root.Elements().Single( e => (String)e.Attribute( "Name" ) == "Date" ).Remove();
            document.Save( _file );

            Assert.Throws<NullReferenceException>( () => XmlFile.Load( _file ) );
        }

        [Fact]
        public void AvailablePropertiesAreListedWithCaptionsAndGroups() {
            var properties = new Project().AvailableProperties.ToArray();

            Assert.Equal( new[] { "Name", "Description", "Date", "Supplier", "Customer" }, properties.Select( p => p.Name ) );
            // The captions differ from the property names only for Supplier and Customer.
            Assert.Equal( new[] { "Name", "Description", "Date", "Maker", "Investor" }, properties.Select( p => p.Caption.Value ) );
            Assert.Equal( new[] { "General", "General", "General", "Business", "Business" }, properties.Select( p => Metadata.Group[p.Metadata] ) );
        }

        [Fact]
        public void ResourceValueReadsAndComesBackAsItsOwnType() {
            // The value is looked up by its resource key, and the test expects the text New
            // project.
            var value = new LorsaRa.DesignCenter.ResourceValue<String>( "NewProject" );
            Assert.Equal( "New project", value.Value );

            XmlFile.Save( value, _file );

            var loaded = Assert.IsType<LorsaRa.DesignCenter.ResourceValue<String>>( XmlFile.Load( _file ) );
            Assert.Equal( "New project", loaded.Value );
        }
    }
}
