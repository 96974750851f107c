// Stands in for the maker's framework (LorsaRa.Common.Serialization): saves an object to an XML file
// and loads it back. The root and every nested value carry their type; a serializable type is rebuilt
// through its nested Activator.
namespace LorsaRa.Common.Serialization {
    using LorsaRa.Common.PropertyDefinitions;
    using LorsaRa.Common.XML;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    public static class XmlFile {

        public static void Save( Object item, String path ) {
            Write( new XElement( "Item" ), item, SerializationType.Text ).Save( path );
        }

        public static Object Load( String path ) {
            return Read( XDocument.Load( path ).Root );
        }

        private static XElement Write( XElement element, Object value, SerializationType type ) {
            element.SetAttributeValue( "Type", value.GetType().AssemblyQualifiedName );

            var serializable = value as IXmlSerializable;
            if (serializable != null) {
                serializable.Serialize( new Data( element ) );
                return element;
            }

            String text = value is DateTime
                ? XmlConvert.ToString( (DateTime)value, XmlDateTimeSerializationMode.RoundtripKind )
                : Convert.ToString( value, CultureInfo.InvariantCulture );
            element.Add( type == SerializationType.CData ? new XCData( text ) : (Object)text );
            return element;
        }

        /// <summary>
        /// Creates the element's type through its nested Activator, fills it, then registers its
        /// event handlers.
        /// </summary>
        private static Object Read( XElement element ) {
            Type type = Type.GetType( element.Attribute( "Type" ).Value, true );

            if (!typeof( IXmlSerializable ).IsAssignableFrom( type )) {
                return type == typeof( DateTime )
                    ? XmlConvert.ToDateTime( element.Value, XmlDateTimeSerializationMode.RoundtripKind )
                    : Convert.ChangeType( element.Value, type, CultureInfo.InvariantCulture );
            }

            Type activatorType = type.GetNestedType( "Activator" );
            if (activatorType.IsGenericTypeDefinition) {
                activatorType = activatorType.MakeGenericType( type.GetGenericArguments() );
            }
            var activator = (ActivatorBase)Activator.CreateInstance( activatorType );
            var data = new Data( element );

            Object item = activator.CreateObject( data );
            activator.FillProperties( data, item );
            ( item as DynamicProperties )?.RegisterEventHandlers();
            return item;
        }

        /// <summary>
        /// The values of one element, each a Property child named by its Name attribute.
        /// </summary>
        private class Data : ISerializationData, IDeserializationData {

            private readonly XElement _element;

            public Data( XElement element ) {
                _element = element;
            }

            public IEnumerable<String> PropertyNames {
                get { return _element.Elements( "Property" ).Select( e => (String)e.Attribute( "Name" ) ).ToArray(); }
            }

            public void Add( Object value, String name, SerializationType type ) {
                if (value != null) {
                    _element.Add( Write( new XElement( "Property", new XAttribute( "Name", name ) ), value, type ) );
                }
            }

            public void AddReferenceType<T>( T value, String name ) where T : class {
                Add( value, name, SerializationType.Text );
            }

            public void AddValueType<T>( T value, String name ) where T : struct {
                Add( value, name, SerializationType.Text );
            }

            public Object GetPropertyValue( String name ) {
                var property = _element.Elements( "Property" ).FirstOrDefault( e => (String)e.Attribute( "Name" ) == name );
                return property == null ? null : Read( property );
            }
        }
    }
}
