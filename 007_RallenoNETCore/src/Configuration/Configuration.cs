using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Ralleno.NET.Core.CrawlerOLD;

namespace Ralleno.NET.Core.Configuration
{
    /// <summary>
    /// The crawler configuration file (JSON): the crawler settings and the XML file of the URI
    /// types. It turns into the crawler it describes.
    /// </summary>
    public class Configuration
    {
        [JsonProperty("CrawlerSettings")]
        public CrawlerSettings CrawlerSettings { get; set; }

        /// <summary>
        /// XML file holding the XMLUriTypeSettings list (root element UriTypes).
        /// </summary>
        [JsonProperty("UriTypesFile")]
        public string UriTypesFile { get; set; }

        public Configuration(string file)
        {
            JsonConvert.PopulateObject(File.ReadAllText(file), this);
        }

        /// <summary>
        /// The URI types of the XML file; each one is checked and its processor loaded, and the
        /// first one that fails throws ArgumentException.
        /// </summary>
        private List<UriTypeSettings> LoadUriTypes()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<XMLUriTypeSettings>), new XmlRootAttribute("UriTypes"));

            using (Stream stream = File.OpenRead(UriTypesFile))
            {
                return ((List<XMLUriTypeSettings>)serializer.Deserialize(stream)).Select(data => new UriTypeSettings(data)).ToList();
            }
        }

        public static implicit operator Crawler(Configuration configuration)
        {
            return new Crawler(configuration.CrawlerSettings, configuration.LoadUriTypes());
        }
    }
}
