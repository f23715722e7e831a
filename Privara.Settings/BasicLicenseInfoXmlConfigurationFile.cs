using Privara.Licensing.UI;

namespace Privara.Settings
{
    /// <summary>
    /// The user's licence source and selected licence level, kept in the user's settings file.
    /// </summary>
    public class BasicLicenseInfoXmlConfigurationFile : BaseXmlConfigurationFile
    {
        private const string UseServerKey = "_Privara.LicenseUseServer";
        private const string ServerNameKey = "_Privara.LicenseServerName";
        private const string PortKey = "_Privara.LicensePort";
        private const string UseFileKey = "_Privara.LicenseUseFile";
        private const string LicenseFolderPathKey = "_Privara.LicenseFolderPath";
        private const string SelectedLevelKeyKey = "_Privara.LicenseLevel";

        /// <summary>
        /// True when the user's settings file holds licence info (see <see cref="HasUserSettings"/>).
        /// </summary>
        public static bool HasSettings
        {
            get { return HasUserSettings(); }
        }

        /// <summary>
        /// True when licence info was saved in the user's settings file.
        /// </summary>
        public static bool HasUserSettings()
        {
            Open(true);
            string useServer = GetSetting(UseServerKey, null, true);
            string useFile = GetSetting(UseFileKey, null, true);
            Close();

            return useServer != null || useFile != null;
        }

        public static void SaveLicenseInfo(LicenseInfo licenseInfo)
        {
            Open(true);
            WriteSetting(UseServerKey, licenseInfo.UseServer.ToString(), true);
            WriteSetting(ServerNameKey, licenseInfo.ServerName, true);
            WriteSetting(PortKey, licenseInfo.Port, true);
            WriteSetting(UseFileKey, licenseInfo.UseFile.ToString(), true);
            WriteSetting(LicenseFolderPathKey, licenseInfo.LicenseFolderPath, true);
            WriteSetting(SelectedLevelKeyKey, licenseInfo.SelectedLevelKey, true);
            Save();
            Close();
        }

        public static void ReadLicenseInfo(ref LicenseInfo licenseInfo)
        {
            ReadLicenseInfo(ref licenseInfo, DefaultFileName);
        }

        /// <summary>
        /// Fills the licence info from the user's settings file of that name; what the file does not
        /// hold is left empty.
        /// </summary>
        public static void ReadLicenseInfo(ref LicenseInfo licenseInfo, string configFileName)
        {
            if (licenseInfo == null)
            {
                licenseInfo = new LicenseInfo();
            }

            Open(configFileName, true);
            licenseInfo.UseServer = ReadBool(UseServerKey);
            licenseInfo.ServerName = GetSetting(ServerNameKey, string.Empty, true);
            licenseInfo.Port = GetSetting(PortKey, string.Empty, true);
            licenseInfo.UseFile = ReadBool(UseFileKey);
            licenseInfo.LicenseFolderPath = GetSetting(LicenseFolderPathKey, string.Empty, true);
            licenseInfo.SelectedLevelKey = GetSetting(SelectedLevelKeyKey, string.Empty, true);
            Close();
        }

        private static bool ReadBool(string key)
        {
            bool value;

            return bool.TryParse(GetSetting(key, string.Empty, true), out value) && value;
        }
    }
}
