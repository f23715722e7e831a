using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace KnowledgeManager.PL.Parsers.XmlToSrlParserConfiguration
{
    /// <summary>
    /// The XML-to-SRL parsing options file that XmlToSrlWindow edits: a Term line per element that becomes a term and a
    /// Relationship line per element that becomes a relationship, its ends under the ids 'f' and 't' (RshpSelectorType).
    /// </summary>
    public static class XmlToSrlConfiguration
    {
        public const string RootName = "XmlToSrl";
        public const string TermName = "Term";
        public const string RelationshipName = "Relationship";

        /// <summary>
        /// The names of the elements in the XML file, each once, in the order they first appear (none without a file).
        /// </summary>
        public static List<string> GetElementNames(string xmlPath)
        {
            List<string> result = new List<string>();
            if (!string.IsNullOrWhiteSpace(xmlPath) && File.Exists(xmlPath))
            {
                using (XmlReader reader = XmlReader.Create(xmlPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && !result.Contains(reader.LocalName))
                        {
                            result.Add(reader.LocalName);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The rules of a parsing options file (none when there is no file yet).
        /// </summary>
        public static List<XmlToSrlRule> Read(string path)
        {
            List<XmlToSrlRule> result = new List<XmlToSrlRule>();
            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
            {
                foreach (XElement line in XDocument.Load(path).Root.Elements())
                {
                    result.Add(new XmlToSrlRule
                    {
                        Element = (string)line.Attribute("element"),
                        Name = (string)line.Attribute("name"),
                        RelationshipType = line.Name.LocalName == RelationshipName ? (string)line.Attribute("type") : null,
                        From = (string)line.Attribute(GetEndId(RshpSelectorType.From)),
                        To = (string)line.Attribute(GetEndId(RshpSelectorType.To)),
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Why the rules cannot be written (null when they can): each rule names its element, and a relationship names
        /// the attributes of both its terms.
        /// </summary>
        public static string Validate(IEnumerable<XmlToSrlRule> rules)
        {
            foreach (XmlToSrlRule rule in rules)
            {
                if (string.IsNullOrWhiteSpace(rule.Element))
                {
                    return "Each rule needs the name of the XML element it reads.";
                }

                if (rule.IsRelationship && (string.IsNullOrWhiteSpace(rule.From) || string.IsNullOrWhiteSpace(rule.To)))
                {
                    return string.Format("The relationship of the element '{0}' needs the attributes of both its terms.", rule.Element);
                }
            }

            return null;
        }

        public static void Write(string path, IEnumerable<XmlToSrlRule> rules)
        {
            XElement root = new XElement(RootName);
            foreach (XmlToSrlRule rule in rules)
            {
                XElement line = new XElement(rule.IsRelationship ? RelationshipName : TermName, new XAttribute("element", rule.Element.Trim()));
                if (!string.IsNullOrWhiteSpace(rule.Name))
                {
                    line.Add(new XAttribute("name", rule.Name.Trim()));
                }

                if (rule.IsRelationship)
                {
                    line.Add(new XAttribute("type", rule.RelationshipType.Trim()),
                             new XAttribute(GetEndId(RshpSelectorType.From), rule.From.Trim()),
                             new XAttribute(GetEndId(RshpSelectorType.To), rule.To.Trim()));
                }

                root.Add(line);
            }

            new XDocument(root).Save(path);
        }

        private static string GetEndId(RshpSelectorType end)
        {
            return end == RshpSelectorType.From ? "f" : "t";
        }
    }
}
