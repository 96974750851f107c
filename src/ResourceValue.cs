/*
 * A resource-backed value whose lookups go through this assembly's resource manager, and whose
 * nested activator recreates it by resource name during deserialization.
 */
namespace LorsaRa.DesignCenter {
    using LorsaRa.Common.Collections;
    using LorsaRa.Common.XML;
    using System;
    using DesignCenter.Properties;
    using System.Resources;

    public class ResourceValue<T> : ResourceValueBase<T> {

        public ResourceValue( String name ) : base( name ) { }

        /// <summary>
        /// Every lookup goes to this assembly's Resources, so names must exist in that resource
        /// file.
        /// </summary>
        protected override ResourceManager ResourceManager {
            get { return Resources.ResourceManager; }
        }

        public new class Activator : ResourceValueBase<T>.Activator {

            /// <summary>
            /// Deserialization rebuilds the value from its resource name alone, so the same name
            /// keeps pointing at the same resource.
            /// </summary>
            protected override ResourceValueBase<T> DoCreateObject( String name ) {
                return new ResourceValue<T>( name );
            }

        }
    }
}
