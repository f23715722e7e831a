// The inference-rule screens' settings, in the settings generator's form (missing from the first commit); plain defaults.
namespace Cake.DomainReuser.Properties {
    
    internal sealed partial class Settings {
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public string DefaultSubDomain {
            get {
                return ((string)(this["DefaultSubDomain"]));
            }
        }
    }
}
