using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Cake.Engine;
using Cake.Indexer.PatternsTree;
using Cake.Utilities;

namespace Cake.Indexer
{
    /// <summary>
    /// The syntax analyses an artifact keeps as XML (in its comments): one element per sentence holding the
    /// sentence's tokens as InputInfo elements (II, see InputInfo.ToXml).
    /// </summary>
    public static class SyntaxAnalysisExtensions
    {
        /// <summary>
        /// The analyses the XML holds, their tokens read on the engine; null when it holds none (no XML, or no
        /// element with tokens).
        /// </summary>
        public static SyntaxAnalysis[] FromXml(string xml, CAKEEngine engine)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return null;
            }
            XmlDocument doc;
            try
            {
                doc = xml.GetXmlDocument();
            }
            catch (XmlException)
            {
                return null;
            }
            if (doc.DocumentElement == null)
            {
                return null;
            }
            List<SyntaxAnalysis> analyses = new List<SyntaxAnalysis>();
            foreach (XmlElement sentence in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                List<InputInfo> tokens = sentence.ChildNodes.OfType<XmlElement>()
                    .Where(node => node.Name == InputInfo.InputInfoNodeName)
                    .Select(node => InputInfo.FromXml(node, engine))
                    .Where(token => token != null)
                    .ToList();
                if (tokens.Count > 0)
                {
                    analyses.Add(new SyntaxAnalysis(tokens, new List<RestrictionInfo>()));
                }
            }
            return analyses.Count > 0 ? analyses.ToArray() : null;
        }
    }
}
