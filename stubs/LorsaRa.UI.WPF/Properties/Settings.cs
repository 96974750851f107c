// Stands in for the maker's WPF framework (LorsaRa.UI.WPF.Properties): its own user settings, the main
// window's bounds and state.
namespace LorsaRa.UI.WPF.Properties {
    using System.Configuration;
    using System.Windows;

    public sealed class Settings : ApplicationSettingsBase {

        public static readonly Settings Default = (Settings)Synchronized( new Settings() );

        [UserScopedSetting]
        [DefaultSettingValue( "Empty" )]
        public Rect WindowBounds {
            get { return (Rect)this["WindowBounds"]; }
            set { this["WindowBounds"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue( "Normal" )]
        public WindowState WindowState {
            get { return (WindowState)this["WindowState"]; }
            set { this["WindowState"] = value; }
        }
    }
}
