using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Privara.Settings
{
    /// <summary>
    /// One loaded settings file: &lt;settings&gt; holding &lt;setting key="..." value="..."/&gt; elements.
    /// </summary>
    internal class SettingsDocument
    {
        private const string RootElement = "settings";
        private const string SettingElement = "setting";
        private const string KeyAttribute = "key";
        private const string ValueAttribute = "value";

        private readonly string path;
        private readonly XDocument document;
        private bool changed;

        private SettingsDocument(string path, XDocument document)
        {
            this.path = path;
            this.document = document;
        }

        /// <summary>
        /// Loads the file; a file that does not exist yet loads empty.
        /// </summary>
        public static SettingsDocument Load(string path)
        {
            XDocument document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement(RootElement));

            return new SettingsDocument(path, document);
        }

        /// <summary>
        /// The value of the key, or null when the key is not there.
        /// </summary>
        public string Get(string key)
        {
            XElement setting = Find(key);

            return setting == null ? null : (string)setting.Attribute(ValueAttribute);
        }

        public void Set(string key, string value)
        {
            XElement setting = Find(key);

            if (setting == null)
            {
                document.Root.Add(new XElement(SettingElement, new XAttribute(KeyAttribute, key), new XAttribute(ValueAttribute, value ?? string.Empty)));
            }
            else
            {
                setting.SetAttributeValue(ValueAttribute, value ?? string.Empty);
            }

            changed = true;
        }

        /// <summary>
        /// Writes the file if it was changed, creating its folder.
        /// </summary>
        public void Save()
        {
            if (changed)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                document.Save(path);
                changed = false;
            }
        }

        private XElement Find(string key)
        {
            return document.Root.Elements(SettingElement).FirstOrDefault(e => (string)e.Attribute(KeyAttribute) == key);
        }
    }
}
