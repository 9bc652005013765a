/*
 * Holds two user-scoped string settings, read and written through the ApplicationSettingsBase
 * indexer. datapath defaults to "data" and skin defaults to "standard"; mainForm reads skin to
 * choose the skin it loads. Default always returns one shared instance.
 */
namespace RalraDor.PitoTime.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized, and
        /// every caller of Default shares this one object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("data")]
        public string datapath
        {
            get
            {
                return ((string)(this["datapath"]));
            }
            set
            {
                this["datapath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("standard")]
        public string skin
        {
            get
            {
                return ((string)(this["skin"]));
            }
            set
            {
                this["skin"] = value;
            }
        }
    }
}
