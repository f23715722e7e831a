// The indexing screens' settings, in the settings generator's form, with plain defaults.
namespace Cake.DomainReuser.Properties {
    
    internal sealed partial class Settings {
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int PhraseIdentificatorTermId {
            get {
                return ((int)(this["PhraseIdentificatorTermId"]));
            }
            set {
                this["PhraseIdentificatorTermId"] = value;
            }
        }
    }
}
