namespace Cake.RepositoryConnectionManager.My
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase
    {
        
        private static MySettings defaultInstance = (MySettings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings());
        
        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xltTransformXMItoRSHP.xslt")]
        public string IntegrityModellerXsltTranformerFileName
        {
            get
            {
                return (string)this["IntegrityModellerXsltTranformerFileName"];
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("xltTransformXMItoRSHP.xslt")]
        public string MagicDrawXsltTranformerFileName
        {
            get
            {
                return (string)this["MagicDrawXsltTranformerFileName"];
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RhapsodyTransformXMItoRSHP.xslt")]
        public string RhapsodyXsltTranformerFileName
        {
            get
            {
                return (string)this["RhapsodyXsltTranformerFileName"];
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PapyrusTransformXMItoRSHP.xslt")]
        public string PapyrusXsltTranformerFileName
        {
            get
            {
                return (string)this["PapyrusXsltTranformerFileName"];
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFilePath
        {
            get
            {
                return (string)this["LastFilePath"];
            }
            set
            {
                this["LastFilePath"] = value;
            }
        }
    }
    
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal static class MySettingsProperty
    {
        
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::Cake.RepositoryConnectionManager.My.MySettings Settings
        {
            get
            {
                return global::Cake.RepositoryConnectionManager.My.MySettings.Default;
            }
        }
    }
}
