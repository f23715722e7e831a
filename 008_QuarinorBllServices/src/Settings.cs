/*
 * Loads the program's settings once, on the first read of Instance, from settings.json, resolved
 * against the current directory.
 */
using Cake.Engine;
using System;
using System.IO;
using Newtonsoft.Json;

namespace Quarinor.Bll.Services
{
    public class Settings
    {
        public Server_Settings Server_Settings;

        public Session_Settings Session_Settings;

        public static Settings Instance
        {
            get
            {
                return lazyProperties.Value;
            }
        }

        public Settings()
        {

        }

        /// <summary>
        /// Thread-safe lazy load. If reading or parsing fails, the exception is logged and null is
        /// cached, so Instance stays null for the life of the process.
        /// </summary>
        private static Lazy<Settings> lazyProperties = new Lazy<Settings>(() =>
        {
            Settings result = null;

            try
            {
                if (result == null)
                {
                    result = JsonConvert.DeserializeObject<Settings>(File.ReadAllText("settings.json"));
                }
            }
            catch (Exception ex)
            {
                GenericLog.GetInstance().WriteException(ex);
            }

            return result;

        }, true);
    };
}
