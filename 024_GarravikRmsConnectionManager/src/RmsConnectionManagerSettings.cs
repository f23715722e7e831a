/*
 * Reads settings from the XML .config file beside the assembly that contains
 * GarravikConnectionWindow, and writes one setting back, falling back to the compiled My.Settings
 * defaults. Every read loads the file again and selects a setting's value node by XPath under
 * applicationSettings or userSettings. It returns that node's text, or the given default when the
 * file or node is missing, and logs any exception. Typed accessors parse that text.
 * RMSConnectionShown is the one value written back, through SaveUserSettingValue, which edits the
 * node in place and saves the whole file.
 */
namespace Garravik.RmsConnectionManager
{
    using System;
    using System.Xml;

    /// <summary>
    /// Main settings of Garravik Connection Manager
    /// </summary>
    internal class RmsConnectionManagerSettings
    {
        /// <summary>
        /// Returns true only when the supplied function returns false for this name and id. A null
        /// function throws before any check is made.
        /// </summary>
        internal static bool ValidateName(Func<string, int?, bool> validationFunction, string newConnectionName, int? connectionId)
        {
            if (validationFunction == null)
                throw new ArgumentNullException("validationFunction");
            return !validationFunction(newConnectionName, connectionId);
        }

        internal static bool RMSConnectionShown
        {
            get
            {
                bool retval = My.MySettingsProperty.Settings.RMSConnectionShown;
                // TryParse overwrites retval even when it fails, so a stored value that is not a
                // boolean, such as "yes", reads as false rather than the compiled default.
                bool.TryParse(GetUserSetting("RMSConnectionShown", My.MySettingsProperty.Settings.RMSConnectionShown.ToString()), out retval);
                return retval;
            }
            set
            {
                // The getter rereads the file for this comparison, so an unchanged value causes no
                // save.
                if (RMSConnectionShown != value)
                    SaveUserSetting("RMSConnectionShown", value.ToString());
            }
        }

        internal static bool SaveUserCredentials()
        {
            // En el config se configura el valor:
            // In config file this value is configured:
            bool retval = My.MySettingsProperty.Settings.SaveUserCredentials;
            // As in RMSConnectionShown, unparsable text in the file gives false, not the
            // My.Settings value.
            bool.TryParse(GetDllSetting("SaveUserCredentials", My.MySettingsProperty.Settings.SaveUserCredentials.ToString()), out retval);
            return retval;
        }

        internal static int IrqaVersion()
        {
            // En el config se configura el valor:
            // In config file this value is configured:
            int retval = My.MySettingsProperty.Settings.IrqaVersion;
            // An unparsable value, such as "7a", gives 0 because TryParse resets retval on
            // failure.
            int.TryParse(GetDllSetting("IrqaVersion", My.MySettingsProperty.Settings.IrqaVersion.ToString()), out retval);
            return retval;
        }

        private static string GetDllSetting(string settingName, string defaultValue)
        {
            return GetApplicationSettingValue(settingName, defaultValue, typeof(GarravikConnectionWindow).Assembly.Location);
        }

        private static string GetApplicationSettingValue(string settingKey, string defaultValue, string assemblyLocation)
        {
            // The config path is the assembly path plus ".config", e.g. Lib.dll becomes
            // Lib.dll.config in the same folder.
            string configPath = assemblyLocation + ".config";
            // The descendant axis finds the setting at any depth below applicationSettings.
            // SelectSingleNode then returns the first match in document order.
            string keyPath = "//applicationSettings//setting[@name='" + settingKey + "']/value";

            XmlDocument XDocument = new XmlDocument();
            try
            {
                XDocument.Load(configPath);

                XmlNode node = XDocument.SelectSingleNode(keyPath);
                if (node != null)
                    defaultValue = node.InnerText;
            }
            catch (Exception ex)
            {
                // A missing file, malformed XML or a bad XPath all end here, and the default is
                // returned after logging.
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
            XDocument = null;
            return defaultValue;
        }

        private static string GetUserDllSetting(string settingName, string defaultValue)
        {
            return GetApplicationSettingValue(settingName, defaultValue, typeof(GarravikConnectionWindow).Assembly.Location);
        }

        private static string GetUserSetting(string settingName, string defaultValue)
        {
            return GetUserSettingValue(settingName, defaultValue, typeof(GarravikConnectionWindow).Assembly.Location);
        }

        private static string GetUserSettingValue(string settingKey, string defaultValue, string assemblyLocation)
        {
            string configPath = assemblyLocation + ".config";
            // Same lookup as GetApplicationSettingValue, but it searches the userSettings section
            // instead.
            string keyPath = "//userSettings//setting[@name='" + settingKey + "']/value";

            XmlDocument XDocument = new XmlDocument();
            try
            {
                XDocument.Load(configPath);

                XmlNode node = XDocument.SelectSingleNode(keyPath);
                if (node != null)
                    defaultValue = node.InnerText;
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
            XDocument = null;
            return defaultValue;
        }

        private static bool SaveUserSetting(string settingName, string value)
        {
            return SaveUserSettingValue(settingName, value, typeof(GarravikConnectionWindow).Assembly.Location);
        }

        private static bool SaveUserSettingValue(string settingKey, string value, string assemblyLocation)
        {
            // Starts as true, so a file that loads but lacks the node also returns true, and
            // nothing is written.
            bool retval = true;

            string configPath = assemblyLocation + ".config";
            string keyPath = "//userSettings//setting[@name='" + settingKey + "']/value";

            XmlDocument XDocument = new XmlDocument();
            try
            {
                XDocument.Load(configPath);

                XmlNode node = XDocument.SelectSingleNode(keyPath);
                if (node != null)
                {
                    node.InnerText = value;
                    // The whole document is written back to the same path, and only after the node
                    // was found. This method never adds a missing setting.
                    XDocument.Save(configPath);
                    retval = true;
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                // Load, XPath or save failures are logged and reported as false.
                retval = false;
            }
            XDocument = null;
            return retval;
        }
    }
}
