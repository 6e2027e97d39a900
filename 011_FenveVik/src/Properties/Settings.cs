/*
 * Keeps two per-user string settings, DemoFias and DemoInn, each read and written by name through
 * the settings base indexer; each defaults to "new" until a user value is saved.
 */
namespace FenveVik.Properties
{
    /// <summary>
    /// Пользовательские настройки библиотеки (хранятся в user.config)
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// One shared instance, wrapped by Synchronized for access from several threads.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("new")]
        public string DemoFias
        {
            get { return (string)this["DemoFias"]; }
            set { this["DemoFias"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("new")]
        public string DemoInn
        {
            get { return (string)this["DemoInn"]; }
            set { this["DemoInn"] = value; }
        }
    }
}
