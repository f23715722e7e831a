// The inference-rule screens' settings, in the settings generator's form, with plain defaults.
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
        
        /// <summary>The back colour of the read-only text boxes that show information (the wizard's relationship semantics).</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Info")]
        public global::System.Drawing.Color TextBoxInformation {
            get {
                return ((global::System.Drawing.Color)(this["TextBoxInformation"]));
            }
        }
    }
}
