/*
 * A templated start page that shows a list of recent projects and exposes the shared new and open
 * document commands, so its buttons create or open projects through whatever command bindings
 * handle those routed commands.
 */
namespace LorsaRa.DesignCenter {
    using LorsaRa.Common;
    using LorsaRa.UI.WPF;
    using LorsaRa.UI.WPF.Documents;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class WelcomePage : Control {

        #region Properties

        // Properties

        public static readonly DependencyProperty RecentProjectsProperty = DependencyProperty.Register(
            "RecentProjects", typeof( IEnumerable<RecentFile> ), typeof( WelcomePage )
            );

        #endregion

        #region Constructors

        /// <summary>
        /// Points the default style key at this type, so the page's visuals come from a theme style
        /// keyed to WelcomePage.
        /// </summary>
        static WelcomePage() {
            // Override DefaultStyleKeyProperty
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata( typeof( WelcomePage ), new FrameworkPropertyMetadata( typeof( WelcomePage ) ) );
        }

        #endregion

        #region Methods

        // Properties

        public IEnumerable<RecentFile> RecentProjects {
            // A value that is not an IEnumerable of RecentFile comes back as null, not as an
            // exception.
            get { return GetValue( RecentProjectsProperty ) as IEnumerable<RecentFile>; }
            set { SetValue( RecentProjectsProperty, value ); }
        }


        // Properties
        public RoutedCommand CreateProjectCommand {
            // Returns the static command shared with UIDocuments, so it is handled by the command
            // bindings MainPage copies from the editor's documents.
            get { return UIDocuments.NewCommand; }
        }
        public RoutedCommand OpenProjectCommand {
            get { return UIDocuments.OpenCommand; }
        }

        #endregion

    }
}
