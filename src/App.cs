namespace LorsaRa.DesignCenter {
    using LorsaRa.UI.WPF;
    using System;

    /// <summary>
    /// Base for the concrete application; the main window URI is set during Init so startup loads
    /// it without any StartupUri in markup.
    /// </summary>
    public abstract class App : ApplicationBase {

        #region Properties

        /// <summary>
        /// Override to start from a different window; the pack URI points at a XAML resource inside
        /// the LorsaRa.DesignCenter assembly.
        /// </summary>
        protected virtual Uri AppStartupUri {
            get {
                return new Uri( "pack://application:,,,/LorsaRa.DesignCenter;component/MainWindow.xaml", UriKind.RelativeOrAbsolute );
            }
        }

        #endregion

        #region Methods

        protected override void Init() {
            base.Init();
            // Set after base.Init so this value replaces any StartupUri the base may assign.
            base.StartupUri = AppStartupUri;
        }

        #endregion

    }
}
