// Stands in for the maker's framework (LorsaRa.Common.Collections): values per culture and resource values.
namespace LorsaRa.Common.Collections {
    using LorsaRa.Common.XML;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;

    public interface IMultiCulture<T> {
        T Current { get; set; }
    }

    /// <summary>
    /// A value per culture; Current reads the current UI culture, then its parents, then the
    /// invariant culture, and sets the current UI culture's value.
    /// </summary>
    public class MultiCulture<T> : IMultiCulture<T>, INotifyPropertyChanged, IXmlSerializable {

        private readonly Dictionary<String, T> _values = new Dictionary<String, T>();

        public event PropertyChangedEventHandler PropertyChanged;

        public T Current {
            get {
                for (var culture = CultureInfo.CurrentUICulture; ; culture = culture.Parent) {
                    T value;
                    if (_values.TryGetValue( culture.Name, out value )) { return value; }
                    if (culture.Equals( CultureInfo.InvariantCulture )) { return default( T ); }
                }
            }
            set {
                _values[CultureInfo.CurrentUICulture.Name] = value;
                PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "Current" ) );
            }
        }

        public void Serialize( ISerializationData data ) {
            foreach (var pair in _values) {
                data.Add( pair.Value, pair.Key, SerializationType.CData );
            }
        }

        public class Activator : ActivatorBase {

            public override Object CreateObject( IDeserializationData data ) {
                return new MultiCulture<T>();
            }

            public override void FillProperties( IDeserializationData data, Object item ) {
                foreach (String culture in data.PropertyNames) {
                    ( (MultiCulture<T>)item )._values[culture] = (T)data.GetPropertyValue( culture );
                }
            }
        }
    }

    public static class MultiCultureExtensions {

        /// <summary>
        /// The current value, or the default when there is no multi-culture value at all.
        /// </summary>
        public static T CurrentOrDefault<T>( this IMultiCulture<T> value ) {
            return value == null ? default( T ) : value.Current;
        }
    }

    /// <summary>
    /// A value looked up by name in a resource set for the current UI culture; serialized as its
    /// name.
    /// </summary>
    public abstract class ResourceValueBase<T> : IXmlSerializable {

        protected ResourceValueBase( String name ) {
            Name = name;
        }

        public String Name { get; private set; }

        protected abstract ResourceManager ResourceManager { get; }

        public T Value {
            get { return (T)ResourceManager.GetObject( Name, CultureInfo.CurrentUICulture ); }
        }

        public void Serialize( ISerializationData data ) {
            data.AddReferenceType( Name, "Name" );
        }

        public abstract class Activator : ActivatorBase {

            public override Object CreateObject( IDeserializationData data ) {
                return DoCreateObject( (String)data.GetPropertyValue( "Name" ) );
            }

            protected abstract ResourceValueBase<T> DoCreateObject( String name );
        }
    }

    /// <summary>
    /// A resource value over this assembly's resources (LorsaRa.Common.Properties.Resources).
    /// </summary>
    public class ResourceValue<T> : ResourceValueBase<T> {

        public ResourceValue( String name ) : base( name ) { }

        protected override ResourceManager ResourceManager {
            get { return LorsaRa.Common.Properties.Resources.ResourceManager; }
        }

        public new class Activator : ResourceValueBase<T>.Activator {

            protected override ResourceValueBase<T> DoCreateObject( String name ) {
                return new ResourceValue<T>( name );
            }
        }
    }
}
