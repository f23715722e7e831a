namespace Garravik.RmsConnectionManager.My
{
    /// <summary>
    /// The connection manager's settings (the VB My settings): the IRQA client's
    /// version, whether passwords may be kept, whether the connections grid is shown, and the components the
    /// quality and verification evolution views are read from.
    /// </summary>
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
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public int IrqaVersion
        {
            get
            {
                return (int)this["IrqaVersion"];
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SaveUserCredentials
        {
            get
            {
                return (bool)this["SaveUserCredentials"];
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RMSConnectionShown
        {
            get
            {
                return (bool)this["RMSConnectionShown"];
            }
            set
            {
                this["RMSConnectionShown"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string QualityEvolution
        {
            get
            {
                return (string)this["QualityEvolution"];
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string VerificationEvolution
        {
            get
            {
                return (string)this["VerificationEvolution"];
            }
        }
    }
}
