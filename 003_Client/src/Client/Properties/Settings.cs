/*
 * Typed per-user settings on ApplicationSettingsBase: each property reads and writes the base
 * indexer under its own name and casts the stored object to the declared type. All six are
 * user-scoped, so a changed value persists only once Save is called on the instance.
 */
namespace Client.Properties {
    
    /// <summary>
    /// The user settings, kept per user by the settings provider. The defaults here match App.config.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the one instance so that its indexer can be used from several
        /// threads; every caller shares it through Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The property is a string, so its default stays the text "true" rather than a bool, and
        /// any test of it is a comparison of text.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("true")]
        public string ShowSamples {
            get {
                return ((string)(this["ShowSamples"]));
            }
            set {
                this["ShowSamples"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yes")]
        public string EnableContextMenu {
            get {
                return ((string)(this["EnableContextMenu"]));
            }
            set {
                this["EnableContextMenu"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PassportOffsetX {
            // The indexer returns an object; without a saved value the default text "0" has
            // already been converted to the property type, giving 0.0, so the cast to double
            // holds.
            get {
                return ((double)(this["PassportOffsetX"]));
            }
            set {
                this["PassportOffsetX"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double PassportOffsetY {
            get {
                return ((double)(this["PassportOffsetY"]));
            }
            set {
                this["PassportOffsetY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserName {
            get {
                return ((string)(this["UserName"]));
            }
            set {
                this["UserName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ServerURL {
            get {
                return ((string)(this["ServerURL"]));
            }
            set {
                this["ServerURL"] = value;
            }
        }
    }
}
