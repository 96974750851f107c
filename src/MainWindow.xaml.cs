/*
 * A navigation window that takes its title and icon from the application info, restores saved
 * window state, and allows only new and back navigations, so pages change only through explicit
 * commands.
 */
namespace LorsaRa.DesignCenter {
    using LorsaRa.Common;
    using LorsaRa.UI.WPF;
    using System.Windows;
    using System.Windows.Navigation;

    // Interaction logic
    public partial class MainWindow : NavigationWindow {

        public MainWindow() {
            // Hides the built-in back and forward buttons, so navigation can only come from the
            // page's own commands.
            ShowsNavigationUI = false;

            ApplicationBase.RegisterWindowStatePersistance( this );

            #region Setup window properties from application info


            Title = ApplicationInfo.Instance.Name;
            // The icon is set only when the logo is an Image control. Any other logo type leaves
            // the default icon.
            if (ApplicationInfo.Instance.Logo is System.Windows.Controls.Image) {
                Icon = ( ApplicationInfo.Instance.Logo as System.Windows.Controls.Image ).Source;
            }


            #endregion

            Navigating += OnNavigating;

            InitializeComponent();
        }

        /// <summary>
        /// Forward, refresh and any other mode apart from New and Back are cancelled before they
        /// happen.
        /// </summary>
        private void OnNavigating( object sender, NavigatingCancelEventArgs e ) {
            #region Start Page should allow only user initiated navigation using Welcome Page navigational commands

            if (e.NavigationMode != NavigationMode.New &&
                e.NavigationMode != NavigationMode.Back) {

                e.Cancel = true;
            }


            #endregion
        }

    }
}
