// Stands in for the maker's framework (LorsaRa.Products): resource values over its own Resources.resx.
namespace LorsaRa.Products {
    using LorsaRa.Common.Collections;
    using System;
    using System.Resources;

    public class ResourceValue<T> : ResourceValueBase<T> {

        private static readonly ResourceManager _resourceManager = new ResourceManager( "LorsaRa.Common.Products.Resources", typeof( ResourceValue<T> ).Assembly );

        public ResourceValue( String name ) : base( name ) { }

        protected override ResourceManager ResourceManager {
            get { return _resourceManager; }
        }

        public new class Activator : ResourceValueBase<T>.Activator {

            protected override ResourceValueBase<T> DoCreateObject( String name ) {
                return new ResourceValue<T>( name );
            }
        }
    }
}
