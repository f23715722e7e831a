// The language settings of the multi-language configuration, in the settings generator's form.
namespace KnowledgeManager.PL.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// The JC of the working language chosen; 0 while none is.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WorkingLanguageJC {
            get {
                return ((int)(this["WorkingLanguageJC"]));
            }
            set {
                this["WorkingLanguageJC"] = value;
            }
        }
        
        /// <summary>
        /// The JCs of the other languages the screens show translations in, separated by commas.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OtherVisibleLanguagesJC {
            get {
                return ((string)(this["OtherVisibleLanguagesJC"]));
            }
            set {
                this["OtherVisibleLanguagesJC"] = value;
            }
        }
    }
}
