// Stands in for the maker's framework (LorsaRa.Common.Properties): its strings, from Resources.resx.
namespace LorsaRa.Common.Properties {
    using System;
    using System.Resources;

    public static class Resources {

        public static readonly ResourceManager ResourceManager = new ResourceManager( "LorsaRa.Common.Properties.Resources", typeof( Resources ).Assembly );

        public static String Group_General {
            get { return ResourceManager.GetString( "Group_General" ); }
        }

        public static String Group_Business {
            get { return ResourceManager.GetString( "Group_Business" ); }
        }
    }
}
