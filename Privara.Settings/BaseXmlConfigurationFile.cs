using System;
using System.IO;

namespace Privara.Settings
{
    /// <summary>
    /// The Privara settings files: key/value pairs in an XML file, one file for all users
    /// (common application data) and one per user (application data), both in a "Privara" folder.
    /// Open loads the files, GetSetting and WriteSetting work on the loaded files, Save writes back
    /// the changed ones and Close drops them.
    /// </summary>
    public class BaseXmlConfigurationFile
    {
        protected const string DefaultFileName = "Privara.Settings";

        private const string FolderName = "Privara";

        private static readonly object sync = new object();

        private static SettingsDocument commonFile;
        private static SettingsDocument userFile;

        public static void Open(bool userSettings)
        {
            Open(DefaultFileName, userSettings);
        }

        /// <summary>
        /// Loads the common settings file of that name and, with userSettings, the user's file too.
        /// A file that does not exist yet opens empty.
        /// </summary>
        public static void Open(string fileName, bool userSettings)
        {
            lock (sync)
            {
                commonFile = SettingsDocument.Load(GetFilePath(fileName, false));
                userFile = userSettings ? SettingsDocument.Load(GetFilePath(fileName, true)) : null;
            }
        }

        public static void Close()
        {
            lock (sync)
            {
                commonFile = null;
                userFile = null;
            }
        }

        /// <summary>
        /// The value of the key in the user's or the common file; defaultValue when the key is not
        /// there or that file is not open.
        /// </summary>
        public static string GetSetting(string key, string defaultValue, bool userSetting)
        {
            lock (sync)
            {
                SettingsDocument file = userSetting ? userFile : commonFile;
                string value = file == null ? null : file.Get(key);

                return value ?? defaultValue;
            }
        }

        /// <summary>
        /// Sets the key in the user's or the common file (which must be open); Save writes it.
        /// </summary>
        public static void WriteSetting(string key, string value, bool userSetting)
        {
            lock (sync)
            {
                SettingsDocument file = userSetting ? userFile : commonFile;

                if (file == null)
                {
                    throw new InvalidOperationException(string.Format("The {0} settings file is not open.", userSetting ? "user" : "common"));
                }

                file.Set(key, value);
            }
        }

        /// <summary>
        /// Writes the open files that were changed.
        /// </summary>
        public static void Save()
        {
            lock (sync)
            {
                if (commonFile != null)
                {
                    commonFile.Save();
                }

                if (userFile != null)
                {
                    userFile.Save();
                }
            }
        }

        private static string GetFilePath(string fileName, bool userSettings)
        {
            string folder = Environment.GetFolderPath(userSettings ? Environment.SpecialFolder.ApplicationData : Environment.SpecialFolder.CommonApplicationData);

            return Path.Combine(folder, FolderName, fileName + ".xml");
        }
    }
}
