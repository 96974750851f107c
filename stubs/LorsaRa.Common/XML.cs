// Stands in for the maker's framework (LorsaRa.Common.XML): what a serializable object writes and reads.
namespace LorsaRa.Common.XML {
    using System;
    using System.Collections.Generic;

    public interface IXmlSerializable {
        void Serialize( ISerializationData data );
    }

    public enum SerializationType {
        Text,
        CData
    }

    public interface ISerializationData {
        /// <summary>
        /// Adds the value under the name; a null value is left out.
        /// </summary>
        void Add( Object value, String name, SerializationType type );
        void AddReferenceType<T>( T value, String name ) where T : class;
        void AddValueType<T>( T value, String name ) where T : struct;
    }

    public interface IDeserializationData {
        IEnumerable<String> PropertyNames { get; }
        /// <summary>
        /// The value stored under the name; null when absent.
        /// </summary>
        Object GetPropertyValue( String name );
    }

    /// <summary>
    /// The base of each serializable type's nested Activator, which loading uses to rebuild it.
    /// </summary>
    public abstract class ActivatorBase {

        public abstract Object CreateObject( IDeserializationData data );

        public virtual void FillProperties( IDeserializationData data, Object item ) {
        }
    }
}
