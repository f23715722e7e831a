// Cake.SplashScreen: base of the per-user XML settings files.
// The file holds one root element with one child element per setting.
using System;
using System.IO;
using System.Xml;

namespace Cake.SplashScreen
{
    public abstract class XmlConfigurationFile
    {
        private const string RootNodeName = "Settings";
        private readonly string fileName;

        protected XmlConfigurationFile(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// Value of setting <paramref name="nodeName"/>, or <paramref name="defaultValue"/> when the file or the setting is absent or unreadable.
        /// </summary>
        protected string GetSetting(string nodeName, string defaultValue)
        {
            try
            {
                if (!File.Exists(fileName))
                    return defaultValue;
                XmlDocument document = new XmlDocument();
                document.Load(fileName);
                XmlNode node = document.DocumentElement == null ? null : document.DocumentElement.SelectSingleNode(nodeName);
                return node == null ? defaultValue : node.InnerText;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Writes setting <paramref name="nodeName"/>, creating the file if needed; false when it can't be written.
        /// </summary>
        protected bool SaveSetting(string nodeName, string value)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                if (File.Exists(fileName))
                    document.Load(fileName);
                if (document.DocumentElement == null)
                    document.AppendChild(document.CreateElement(RootNodeName));
                XmlNode node = document.DocumentElement.SelectSingleNode(nodeName);
                if (node == null)
                    node = document.DocumentElement.AppendChild(document.CreateElement(nodeName));
                node.InnerText = value;
                document.Save(fileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
