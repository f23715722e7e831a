/*
 * Data shape for one Uri type entry in XML, with each property mapped to an element of the same
 * name; UriTypeSettings validates it.
 */
using System.Xml.Serialization;

namespace Ralleno.NET.Core.CrawlerOLD {
    public class XMLUriTypeSettings {
        /// <summary>
        /// Nullable so a missing element can be told apart from false; UriTypeSettings rejects the
        /// null case.
        /// </summary>
        [XmlElement("CanBeProcessed")]
        public bool? CanBeProcessed {
            get;
            set;
        }

        [XmlElement("Name")]
        public string Name {
            get;
            set;
        }

        [XmlElement("ProcessorAssembly")]
        public string ProcessorAssembly {
            get;
            set;
        }

        [XmlElement("ProcessorFullname")]
        public string ProcessorFullname {
            get;
            set;
        }

        [XmlElement("ProcessorConfig")]
        public string ProcessorConfig {
            get;
            set;
        }
    }
}
