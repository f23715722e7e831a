// The start's and the connection window's settings, in the settings generator's form, with plain defaults: the first
// indexer and retrieval configurations, credentials may be remembered, the UI language of the machine, no audit, no
// help file.
namespace Cake.DomainReuser.Properties {
    
    internal sealed partial class Settings {
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int InitialIndexerConfiguration {
            get {
                return ((int)(this["InitialIndexerConfiguration"]));
            }
            set {
                this["InitialIndexerConfiguration"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int InitialRetrievalConfiguration {
            get {
                return ((int)(this["InitialRetrievalConfiguration"]));
            }
            set {
                this["InitialRetrievalConfiguration"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CanRememberCredentials {
            get {
                return ((bool)(this["CanRememberCredentials"]));
            }
            set {
                this["CanRememberCredentials"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UILanguage {
            get {
                return ((string)(this["UILanguage"]));
            }
            set {
                this["UILanguage"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableAudit {
            get {
                return ((bool)(this["EnableAudit"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HelpFileName {
            get {
                return ((string)(this["HelpFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HelpFirstPage {
            get {
                return ((string)(this["HelpFirstPage"]));
            }
        }
    }
}
