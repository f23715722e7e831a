// The pattern grids' settings, in the settings generator's form; plain defaults.
namespace KnowledgeManager.PL.Properties {
    
    internal sealed partial class Settings {
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int NextPatternWeightStep {
            get {
                return ((int)(this["NextPatternWeightStep"]));
            }
        }
        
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
