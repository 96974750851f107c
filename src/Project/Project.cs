/*
 * A project model built on dynamic properties. It keeps name, description, date, supplier and
 * customer, and publishes each as a static property descriptor grouped for display. Setters route
 * every change through the base SetValue. Serialize writes the five fields by key, and the nested
 * Activator creates an empty project and assigns the same keys back through those setters, so the
 * names used in Serialize and FillProperties must stay in step.
 */
namespace LorsaRa.DesignCenter.Project {
    using LorsaRa.Common;
    using LorsaRa.Common.Collections;
    using LorsaRa.Common.PropertyDefinitions;
    using LorsaRa.Common.Properties;
    using LorsaRa.Common.XML;
    using LorsaRa.Data;
    using LorsaRa.Products;
    using System;
    using System.Collections.Generic;

    public class Project : DynamicProperties, IProject {

        #region Properties

        /// <summary>
        /// Assigned once in the static constructor and returned by AvailableProperties after the
        /// base class's properties.
        /// </summary>
        public static readonly IProperty NameProperty, DescriptionProperty, DateProperty, SupplierProperty, CustomerProperty;

        #endregion

        #region Fields

        private Subject _supplier;
        private Subject _customer;
        private DateTime _date;
        private IMultiCulture<String> _name;
        private IMultiCulture<String> _description;

        #endregion

        #region Constructors

        /// <summary>
        /// Each descriptor gets a label resource, and its metadata is placed in either the General
        /// group (name, description, date) or the Business group (supplier, customer).
        /// </summary>
        static Project() {
            IProperty property;

            NameProperty = property =
                LorsaRa.Common.PropertyDefinitions.Helper.PropertyOf<Project>( "Name", false, false, new LorsaRa.Common.Collections.ResourceValue<String>( "Name" ), null );
            Metadata.Group[property.Metadata] = Resources.Group_General;

            DescriptionProperty = property =
                LorsaRa.Common.PropertyDefinitions.Helper.PropertyOf<Project>( "Description", false, false, new LorsaRa.Common.Collections.ResourceValue<String>( "Description" ), null );
            Metadata.Group[property.Metadata] = Resources.Group_General;

            // Date is the only descriptor created with true as its second flag. The other four
            // pass false.
            DateProperty = property =
                LorsaRa.Common.PropertyDefinitions.Helper.PropertyOf<Project>( "Date", true, false, new LorsaRa.Common.Collections.ResourceValue<String>( "Date" ), null );
            Metadata.Group[property.Metadata] = Resources.Group_General;

            // Supplier and Customer take their labels from the Products resource type under the
            // keys "Maker" and "Investor", not from this assembly's resources.
            SupplierProperty = property =
                LorsaRa.Common.PropertyDefinitions.Helper.PropertyOf<Project>( "Supplier", false, false, new LorsaRa.Products.ResourceValue<String>( "Maker" ), null );
            Metadata.Group[property.Metadata] = Resources.Group_Business;

            CustomerProperty = property =
                LorsaRa.Common.PropertyDefinitions.Helper.PropertyOf<Project>( "Customer", false, false, new LorsaRa.Products.ResourceValue<String>( "Investor" ), null );
            Metadata.Group[property.Metadata] = Resources.Group_Business;
        }

        /// <summary>
        /// A new project starts dated at the local time it was created. Deserialization later
        /// overwrites this through the Date setter.
        /// </summary>
        public Project() {
            _date = DateTime.Now;
        }

        #endregion

        #region INameDescription Members

        /// <summary>
        /// Gives the current-culture text, or null when no multi-culture name has been assigned
        /// yet.
        /// </summary>
        String INameDescription.Name {
            get {
                if (Name == null) { return null; }

                return Name.Current;
            }
        }

        String INameDescription.Description {
            get {
                if (Description == null) { return null; }

                return Description.Current;
            }
        }

        #endregion

        #region IHaveDynamicProperties Members

        /// <summary>
        /// Yields the base class's properties first, then these five in a fixed order, so any
        /// consumer sees the base entries ahead of the project ones.
        /// </summary>
        public override IEnumerable<IProperty> AvailableProperties {
            get {
                foreach (IProperty property in base.AvailableProperties) {
                    yield return property;
                }
                {
                    yield return NameProperty;
                    yield return DescriptionProperty;
                    yield return DateProperty;
                    yield return SupplierProperty;
                    yield return CustomerProperty;
                }
            }
        }

        #endregion

        #region IProject Members

        public Subject Supplier {
            get { return _supplier; }
            set {
                // The changed flag is computed here: reference inequality for Subject unless that
                // type overloads it. The lambda performs the actual store, and the old and new
                // values go along with the property name.
                SetValue(
                    "Supplier",
                    _supplier != value,
                    value,
                    _supplier,
                    () => _supplier = value,
                    true
                    );
            }
        }

        public Subject Customer {
            get { return _customer; }
            set {
                SetValue(
                    "Customer",
                    _customer != value,
                    value,
                    _customer,
                    () => _customer = value,
                    true
                    );
            }
        }

        public DateTime Date {
            get { return _date; }
            set {
                SetValue(
                    "Date",
                    _date != value,
                    value,
                    _date,
                    () => _date = value,
                    true
                    );
            }
        }

        #endregion

        #region IMultiCultureNameDescription Members

        /// <summary>
        /// IMultiCulture values are compared by reference, so assigning a different instance with
        /// equal text still counts as a change.
        /// </summary>
        public IMultiCulture<String> Name {
            get { return _name; }
            set {
                SetValue(
                    "Name",
                    _name != value,
                    value,
                    _name,
                    () => _name = value,
                    true
                    );
            }
        }

        public IMultiCulture<String> Description {
            get { return _description; }
            set {
                SetValue(
                    "Description",
                    _description != value,
                    value,
                    _description,
                    () => _description = value,
                    true
                    );
            }
        }

        #endregion

        #region IHaveEventHandlers Members

        /// <summary>
        /// Registers sub-change tracking for all five fields under the same names the setters use,
        /// after the base registrations.
        /// </summary>
        public override void RegisterEventHandlers() {
            base.RegisterEventHandlers();

            RegisterSubChange( true, _supplier, "Supplier" );
            RegisterSubChange( true, _customer, "Customer" );
            RegisterSubChange( true, _date, "Date" );

            RegisterSubChange( true, _name, "Name" );
            RegisterSubChange( true, _description, "Description" );
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// Name and description are written as CDATA, supplier and customer as references, and date
        /// as a value. The keys must match the ones read in FillProperties.
        /// </summary>
        public override void Serialize( ISerializationData data ) {
            base.Serialize( data );

            data.Add( _name, "Name", SerializationType.CData );
            data.Add( _description, "Description", SerializationType.CData );
            data.AddReferenceType<Subject>( _supplier, "Supplier" );
            data.AddReferenceType<Subject>( _customer, "Customer" );
            data.AddValueType<DateTime>( _date, "Date" );
        }

        public new class Activator : DynamicProperties.Activator {
            #region Methods

            /// <summary>
            /// Returns a blank project, which FillProperties then populates. Its constructor-set
            /// date is replaced when the stored date is assigned.
            /// </summary>
            public override object CreateObject( IDeserializationData data ) {
                return new Project();
            }

            public override void FillProperties( IDeserializationData data, object item ) {
                base.FillProperties( data, item );

                Project project = item as Project;
                {
                    // The values are assigned through the public setters, so each one goes through
                    // SetValue just as a user edit would.
                    project.Name = (IMultiCulture<String>)data.GetPropertyValue( "Name" );
                    project.Description = (IMultiCulture<String>)data.GetPropertyValue( "Description" );
                    project.Supplier = (Subject)data.GetPropertyValue( "Supplier" );
                    project.Customer = (Subject)data.GetPropertyValue( "Customer" );
                    // Unboxing requires the stored Date value to be a DateTime. A missing or null
                    // value cannot be cast here.
                    project.Date = (DateTime)data.GetPropertyValue( "Date" );
                }
            }

            #endregion
        }

        #endregion

    }
}
