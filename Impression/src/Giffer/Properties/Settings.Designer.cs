using System.Configuration;

#pragma warning disable 1591

namespace Giffer.Properties {
    /// <summary>
    /// Application settings
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.13.0.0")]
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// Current settings
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }

        }

        public Settings() {
        }

        static Settings defaultInstance = (Settings)Settings.Synchronized(new Settings());
    }
}
