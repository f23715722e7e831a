// The configuration screens' settings, in the settings generator's form, with plain defaults.
namespace Cake.DomainReuser.Properties {
    
    internal sealed partial class Settings {
        
        /// <summary>Whether the program edits a domain (inference rules) or a system (boilerplates).</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Domain")]
        public global::Cake.Engine.Enums.Mode Mode {
            get {
                return ((global::Cake.Engine.Enums.Mode)(this["Mode"]));
            }
            set {
                this["Mode"] = value;
            }
        }
    }
}
