// Stands in for the maker's WPF framework (LorsaRa.UI.WPF): one running copy of a WPF application.
namespace LorsaRa.UI.WPF {
    using Microsoft.VisualBasic.ApplicationServices;
    using System;
    using System.Windows;

    /// <summary>
    /// The first instance runs the WPF application that CreateApplication makes; a later launch hands
    /// its command line to OnStartupNextInstance of the first.
    /// </summary>
    public class SingleInstanceApplicationHelper : WindowsFormsApplicationBase {

        public SingleInstanceApplicationHelper() {
            IsSingleInstance = true;
        }

        public Func<Application> CreateApplication { get; set; }

        protected override bool OnStartup( Microsoft.VisualBasic.ApplicationServices.StartupEventArgs e ) {
            CreateApplication().Run();
            return false;
        }

        /// <summary>
        /// Activates the main window.
        /// </summary>
        protected override void OnStartupNextInstance( StartupNextInstanceEventArgs e ) {
            Application.Current.Dispatcher.Invoke( () => Application.Current.MainWindow.Activate() );
        }
    }
}
