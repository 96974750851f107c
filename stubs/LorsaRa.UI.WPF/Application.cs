// Stands in for the maker's WPF framework (LorsaRa.UI.WPF): application start, main page, window state
// and settings persistence.
namespace LorsaRa.UI.WPF {
    using System;
    using System.Configuration;
    using System.Windows;
    using System.Windows.Controls;

    public abstract class ApplicationBase : Application {

        /// <summary>
        /// Runs Init before the startup URI is used.
        /// </summary>
        protected override void OnStartup( StartupEventArgs e ) {
            Init();
            base.OnStartup( e );
        }

        protected virtual void Init() {
            AppInitialization.Instance = new AppInitialization();
        }

        /// <summary>
        /// Restores the window's saved bounds and state, and saves them when it closes.
        /// </summary>
        public static void RegisterWindowStatePersistance( Window window ) {
            var settings = LorsaRa.UI.WPF.Properties.Settings.Default;
            Rect bounds = settings.WindowBounds;
            if (!bounds.IsEmpty) {
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.Left = bounds.Left;
                window.Top = bounds.Top;
                window.Width = bounds.Width;
                window.Height = bounds.Height;
            }
            window.WindowState = settings.WindowState;

            window.Closing += ( sender, e ) => {
                settings.WindowBounds = window.RestoreBounds;
                settings.WindowState = window.WindowState == WindowState.Minimized ? WindowState.Normal : window.WindowState;
                settings.Save();
            };
        }
    }

    public class AppInitialization {

        /// <summary>
        /// Null until the application initialises.
        /// </summary>
        public static AppInitialization Instance { get; internal set; }

        public Page Page { get; internal set; }
    }

    public class MainPageBase : Page {

        public MainPageBase() {
            if (AppInitialization.Instance != null) {
                AppInitialization.Instance.Page = this;
            }
        }
    }

    public static class Helper {

        /// <summary>
        /// Saves the settings when the program exits.
        /// </summary>
        public static void RegisterPersistence( ApplicationSettingsBase settings ) {
            AppDomain.CurrentDomain.ProcessExit += ( sender, e ) => settings.Save();
        }
    }
}
