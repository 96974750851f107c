// Stands in for the maker's WPF framework (LorsaRa.UI.WPF.Controls) and its report print host
// (LorsaRa.UI.WPF.Reports); the report engine is not rebuilt.
namespace LorsaRa.UI.WPF.Controls {
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    public static class Extensions {

        /// <summary>
        /// The visual descendants, with the element itself first when includeSelf.
        /// </summary>
        public static IEnumerable<DependencyObject> AllChildren( this DependencyObject element, bool includeSelf ) {
            if (includeSelf) {
                yield return element;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount( element ); i++) {
                foreach (var child in VisualTreeHelper.GetChild( element, i ).AllChildren( true )) {
                    yield return child;
                }
            }
        }
    }
}

namespace LorsaRa.UI.WPF.Reports {
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// A plain stand-in for the print host: holds the report it is handed.
    /// </summary>
    public class ReportPrint : Control {

        public Object Report { get; set; }
    }
}
