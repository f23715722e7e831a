using System;
using System.IO;
using System.Xml.Linq;

namespace Quarinor.Licensing
{
    /// <summary>
    /// Where a client finds the SES (Quarinor) server: host and port, kept for the user in
    /// "Quarinor/QuarinorClientLogin.xml" of the application data folder. Until one is saved the
    /// server is 127.0.0.1:16555.
    /// </summary>
    public static partial class QuarinorClientLoginXmlConfigurationFile
    {
        private const string DefaultServer = "127.0.0.1";
        private const int DefaultPort = 16555;
        private const string ServerKey = "Server";
        private const string PortKey = "Port";

        internal static string FileName
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Quarinor", "QuarinorClientLogin.xml");
            }
        }

        /// <summary>
        /// The SES server's host and port.
        /// </summary>
        public static void GetLicenseInfo(ref string server, ref int port)
        {
            XElement settings = Load();
            server = (string)settings.Element(ServerKey) ?? DefaultServer;
            port = (int?)settings.Element(PortKey) ?? DefaultPort;
        }

        public static void SaveLicenseServer(string server)
        {
            Save(ServerKey, server);
        }

        public static void SaveLicensePort(int port)
        {
            Save(PortKey, port);
        }

        private static XElement Load()
        {
            return File.Exists(FileName) ? XElement.Load(FileName) : new XElement("QuarinorClientLogin");
        }

        private static void Save(string key, object value)
        {
            XElement settings = Load();
            settings.SetElementValue(key, value);
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            settings.Save(FileName);
        }
    }
}
