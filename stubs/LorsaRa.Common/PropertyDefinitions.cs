// Stands in for the maker's framework (LorsaRa.Common.PropertyDefinitions): property descriptors and
// objects whose properties raise their changes and go to XML.
namespace LorsaRa.Common.PropertyDefinitions {
    using LorsaRa.Common.Collections;
    using LorsaRa.Common.XML;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public interface IProperty {
        String Name { get; }
        ResourceValueBase<String> Caption { get; }
        Metadata Metadata { get; }
    }

    public class Metadata {

        /// <summary>
        /// The group name that each property's metadata is shown under.
        /// </summary>
        public static readonly Dictionary<Metadata, String> Group = new Dictionary<Metadata, String>();
    }

    public static class Helper {

        /// <summary>
        /// A descriptor of the property of that name on TOwner; the flags and the default value
        /// are not used by this stand-in.
        /// </summary>
        public static IProperty PropertyOf<TOwner>( String name, bool isRequired, bool isReadOnly, ResourceValueBase<String> caption, Object defaultValue ) {
            return new Property { Name = name, Caption = caption, Metadata = new Metadata() };
        }

        private class Property : IProperty {
            public String Name { get; set; }
            public ResourceValueBase<String> Caption { get; set; }
            public Metadata Metadata { get; set; }
        }
    }

    public interface IHaveDynamicProperties {
        IEnumerable<IProperty> AvailableProperties { get; }
    }

    public abstract class DynamicProperties : IHaveDynamicProperties, INotifyPropertyChanged, IXmlSerializable {

        /// <summary>
        /// Per property name, what removes the sub-change registration of its value.
        /// </summary>
        private readonly Dictionary<String, Action> _subChanges = new Dictionary<String, Action>();

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual IEnumerable<IProperty> AvailableProperties {
            get { yield break; }
        }

        /// <summary>
        /// When changed: sets the value, moves the sub-change registration to the new value when
        /// subChange, and raises the change of the property.
        /// </summary>
        protected void SetValue( String name, bool changed, Object newValue, Object oldValue, Action set, bool subChange ) {
            if (!changed) { return; }

            set();
            if (subChange) {
                RegisterSubChange( false, oldValue, name );
                RegisterSubChange( true, newValue, name );
            }
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( name ) );
        }

        /// <summary>
        /// A value that raises PropertyChanged raises this object's change of name; registering a
        /// name again replaces its earlier value.
        /// </summary>
        protected void RegisterSubChange( bool register, Object value, String name ) {
            Action unregister;
            if (_subChanges.TryGetValue( name, out unregister )) {
                unregister();
                _subChanges.Remove( name );
            }

            var notifying = value as INotifyPropertyChanged;
            if (register && notifying != null) {
                PropertyChangedEventHandler handler = ( sender, e ) => PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( name ) );
                notifying.PropertyChanged += handler;
                _subChanges[name] = () => notifying.PropertyChanged -= handler;
            }
        }

        public virtual void RegisterEventHandlers() {
        }

        public virtual void Serialize( ISerializationData data ) {
        }

        public abstract class Activator : ActivatorBase {
        }
    }
}
