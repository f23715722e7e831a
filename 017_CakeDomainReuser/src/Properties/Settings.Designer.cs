namespace Cake.DomainReuser.Properties {
    
    
    /// <summary>
    ///   017's user settings: the members that its terminology, tokenization, tagging, light-ontology and
    ///   clusterization screens read (the other areas' settings are in the Settings.*.cs files beside it).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>The back colour of the read-only text boxes that show an element chosen through a selector.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Info")]
        public global::System.Drawing.Color SelectElementTextboxBackColor {
            get {
                return ((global::System.Drawing.Color)(this["SelectElementTextboxBackColor"]));
            }
        }
        
        /// <summary>The author written into the elements this user creates; empty until the program sets it.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AuthorId {
            get {
                return ((string)(this["AuthorId"]));
            }
            set {
                this["AuthorId"] = value;
            }
        }
    }
}
