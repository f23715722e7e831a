namespace Quarinor.Authoring.Controls.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OntologyTerms.lex")]
        public string SpellcheckOntologyFile {
            get {
                return ((string)(this["SpellcheckOntologyFile"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Requirements Authoring Tool")]
        public string SpellcheckOntologyFolder {
            get {
                return ((string)(this["SpellcheckOntologyFolder"]));
            }
            set {
                this["SpellcheckOntologyFolder"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Sample Vendor")]
        public string REUSECompanyFolder {
            get {
                return ((string)(this["REUSECompanyFolder"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public double MementoForAuthoringWindowTopLayout {
            get {
                return ((double)(this["MementoForAuthoringWindowTopLayout"]));
            }
            set {
                this["MementoForAuthoringWindowTopLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public double MementoForAuthoringWindowLeftLayout {
            get {
                return ((double)(this["MementoForAuthoringWindowLeftLayout"]));
            }
            set {
                this["MementoForAuthoringWindowLeftLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BarManagerSettings {
            get {
                return ((string)(this["BarManagerSettings"]));
            }
            set {
                this["BarManagerSettings"] = value;
            }
        }
    }
}
