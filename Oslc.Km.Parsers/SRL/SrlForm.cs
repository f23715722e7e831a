using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;

namespace SRL
{
    /// <summary>
    /// The SRL form of a source as XML: &lt;srl&gt; holding &lt;artifact name type&gt; elements (or one
    /// &lt;artifact&gt; as the root), each with &lt;term name cluster/&gt;, &lt;relationship source kind target/&gt;,
    /// &lt;metaProperty name value/&gt; and its owned &lt;artifact&gt;s. The XSLT-driven formats are transformed into it.
    /// </summary>
    public static class SrlForm
    {
        public static List<Artifact> ReadFile(string fileName)
        {
            return Read(XDocument.Load(fileName));
        }

        public static List<Artifact> Read(XDocument document)
        {
            XElement root = document.Root;
            IEnumerable<XElement> artifacts = root.Name.LocalName == "artifact" ? new[] { root } : root.Elements("artifact");
            return artifacts.Select(ReadArtifact).ToList();
        }

        /// <summary>
        /// The model file transformed by the XSLT into the SRL form and read; the XSLT found as named or, by its bare
        /// name, beside the program.
        /// </summary>
        public static List<Artifact> Transform(string fileName, string xsltFileName, XsltArgumentList arguments)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(FileBesideProgram(xsltFileName));
            XDocument result = new XDocument();
            using (XmlWriter writer = result.CreateWriter())
            {
                transform.Transform(fileName, arguments, writer);
            }
            return Read(result);
        }

        /// <summary>
        /// The file as named when it exists, else the file of that name beside the program.
        /// </summary>
        public static string FileBesideProgram(string fileName)
        {
            return File.Exists(fileName) ? fileName : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(fileName));
        }

        private static Artifact ReadArtifact(XElement element)
        {
            Artifact artifact = new Artifact((string)element.Attribute("name")) { Type = (string)element.Attribute("type") };
            foreach (XElement term in element.Elements("term"))
            {
                artifact.Terms.Add(new Term((string)term.Attribute("name"), (string)term.Attribute("cluster")));
            }
            foreach (XElement relationship in element.Elements("relationship"))
            {
                artifact.Relationships.Add(new Relationship((string)relationship.Attribute("source"), (string)relationship.Attribute("kind"), (string)relationship.Attribute("target")));
            }
            foreach (XElement metaProperty in element.Elements("metaProperty"))
            {
                artifact.MetaProperties.Add(new MetaProperty((string)metaProperty.Attribute("name"), (string)metaProperty.Attribute("value")));
            }
            artifact.OwnedArtifacts.AddRange(element.Elements("artifact").Select(ReadArtifact));
            return artifact;
        }
    }
}
