// The main window's settings read by its ribbon parts, in the settings generator's form, with plain defaults.
namespace Cake.DomainReuser.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>The number of suggestions over which loading a knowledge base warns the user.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public int SuggestionWarningThreshold {
            get {
                return ((int)(this["SuggestionWarningThreshold"]));
            }
            set {
                this["SuggestionWarningThreshold"] = value;
            }
        }
        
        /// <summary>The indexing environment last chosen in the repository tab; -1 for none.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int SelectedIndexingEnvironment {
            get {
                return ((int)(this["SelectedIndexingEnvironment"]));
            }
            set {
                this["SelectedIndexingEnvironment"] = value;
            }
        }
    }
}
