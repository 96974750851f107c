// Stands in for the maker's framework (LorsaRa.Data): a business partner.
namespace LorsaRa.Data {
    using LorsaRa.Common.PropertyDefinitions;
    using LorsaRa.Common.XML;
    using System;

    public class Subject : DynamicProperties {

        private String _name;

        public String Name {
            get { return _name; }
            set { SetValue( "Name", _name != value, value, _name, () => _name = value, false ); }
        }

        public override void Serialize( ISerializationData data ) {
            base.Serialize( data );
            data.Add( _name, "Name", SerializationType.CData );
        }

        public new class Activator : DynamicProperties.Activator {

            public override Object CreateObject( IDeserializationData data ) {
                return new Subject();
            }

            public override void FillProperties( IDeserializationData data, Object item ) {
                ( (Subject)item ).Name = (String)data.GetPropertyValue( "Name" );
            }
        }
    }
}
