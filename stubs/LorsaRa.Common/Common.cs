// Stands in for the maker's framework (LorsaRa.Common): application info, names and descriptions.
namespace LorsaRa.Common {
    using LorsaRa.Common.Collections;
    using System;
    using System.Reflection;

    public class ApplicationInfo {

        public static readonly ApplicationInfo Instance = new ApplicationInfo();

        /// <summary>
        /// The entry assembly's product name.
        /// </summary>
        public String Name {
            get { return Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyProductAttribute>().Product; }
        }

        /// <summary>
        /// None unless the program sets one.
        /// </summary>
        public Object Logo { get; set; }
    }

    public interface INameDescription {
        String Name { get; }
        String Description { get; }
    }

    public interface IMultiCultureNameDescription : INameDescription {
        new IMultiCulture<String> Name { get; }
        new IMultiCulture<String> Description { get; }
    }

    public static class Extensions {

        /// <summary>
        /// Runs the action on the item and returns the item.
        /// </summary>
        public static T Also<T>( this T item, Action<T> action ) {
            action( item );
            return item;
        }
    }
}
