using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Cake.ConnectionFactory;
using Cake.ConnectionFactory.Enums;
using Newtonsoft.Json;
using OSLC.Km.Parsers.UnstructuredInfo;

namespace Oslc.Km.Parsers
{
    /// <summary>
    /// Reads an outside source into SRL artifacts. Plain text (and text files): one term per line, in one artifact of
    /// type Document. CSV, and the rows an SQL command answers: a row "term[,cluster]" is a term, a row
    /// "source,relationship,target" a relationship between two terms. The SRL form itself (SrlFile, as XML; JsonExchange,
    /// as JSON); an XML file by its elements; a model transformed by an XSLT (connectionString names it) into the SRL
    /// form; an Excel book by its Excel-to-SRL schema (connectionString); an OWL ontology; unstructured text by its
    /// metamodel (connectionString). A missing file gives null.
    /// </summary>
    public static class OslcKmGenericParser
    {
        public static List<SRL.Artifact> Parse(OslcKmType type, string uri, string connectionString, string csvDelimiter, object credentials = null, object progress = null, bool onlyStructure = false)
        {
            if (!File.Exists(uri))
            {
                return null;
            }
            switch (type)
            {
                case OslcKmType.PLAIN_TEXT:
                case OslcKmType.TextFile:
                case OslcKmType.CSV:
                    return new List<SRL.Artifact> { ParseText(type, uri, csvDelimiter) };
                case OslcKmType.SrlFile:
                    return SRL.SrlForm.ReadFile(uri);
                case OslcKmType.JsonExchange:
                    string json = File.ReadAllText(uri);
                    return json.TrimStart().StartsWith("[") ? JsonConvert.DeserializeObject<List<SRL.Artifact>>(json) : new List<SRL.Artifact> { JsonConvert.DeserializeObject<SRL.Artifact>(json) };
                case OslcKmType.XmlFile:
                    return new List<SRL.Artifact> { ParseXml(uri) };
                case OslcKmType.XsltFile:
                    return SRL.SrlForm.Transform(uri, connectionString, null);
                case OslcKmType.ExcelFileUsingTemplate:
                    return Excel.TrcExcelProcessor.ParseExcel(uri, connectionString);
                case OslcKmType.SQLCommand:
                    return new List<SRL.Artifact> { ParseSql(uri, connectionString) };
                case OslcKmType.OWL:
                    return new List<SRL.Artifact> { new Owl.TrcOwlProcessor().ParseOntologyFile(uri) };
                case OslcKmType.BlackBox:
                    SRL.Artifact document = new SRL.Artifact(Path.GetFileNameWithoutExtension(uri)) { Type = SRL.Artifact.DocumentType };
                    document.OwnedArtifacts.AddRange(new TrcTextProcessor().ParseUnstructuredFile(uri, connectionString, null, onlyStructure)[uri].Values.Select(unit => unit.Item2));
                    return new List<SRL.Artifact> { document };
                default:
                    throw new NotSupportedException(string.Format("No parser reads {0} sources.", type));
            }
        }

        private static SRL.Artifact ParseText(OslcKmType type, string uri, string csvDelimiter)
        {
            SRL.Artifact artifact = new SRL.Artifact(Path.GetFileNameWithoutExtension(uri)) { Type = SRL.Artifact.DocumentType };
            char delimiter = string.IsNullOrEmpty(csvDelimiter) ? ',' : csvDelimiter[0];
            foreach (string line in File.ReadAllLines(uri))
            {
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }
                if (type != OslcKmType.CSV)
                {
                    artifact.Terms.Add(new SRL.Term(line.Trim(), null));
                    continue;
                }
                AddRow(artifact, line.Split(delimiter).Select(cell => cell.Trim()).ToArray());
            }
            return artifact;
        }

        private static void AddRow(SRL.Artifact artifact, string[] cells)
        {
            if (cells.Length >= 3)
            {
                artifact.Relationships.Add(new SRL.Relationship(cells[0], cells[1], cells[2]));
            }
            else
            {
                artifact.Terms.Add(new SRL.Term(cells[0], cells.Length > 1 && cells[1].Length > 0 ? cells[1] : null));
            }
        }

        /// <summary>
        /// An XML file: each element with a name attribute is an element of the source, of the type its tag gives, its
        /// other attributes its properties; it is contained by the nearest named element around it.
        /// </summary>
        private static SRL.Artifact ParseXml(string uri)
        {
            XDocument document = XDocument.Load(uri);
            SRL.Artifact artifact = new SRL.Artifact(Path.GetFileNameWithoutExtension(uri)) { Type = document.Root.Name.LocalName };
            foreach (XElement node in document.Descendants().Where(node => node.Attribute("name") != null))
            {
                string name = (string)node.Attribute("name");
                SRL.Artifact element = artifact.AddElement(name, node.Name.LocalName);
                element.MetaProperties.AddRange(node.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration && attribute.Name != "name").Select(attribute => new SRL.MetaProperty(attribute.Name.LocalName, attribute.Value)));
                XElement container = node.Ancestors().FirstOrDefault(ancestor => ancestor.Attribute("name") != null);
                if (container != null)
                {
                    artifact.Relationships.Add(new SRL.Relationship((string)container.Attribute("name"), "contains", name));
                }
            }
            return artifact;
        }

        /// <summary>
        /// The commands of the SQL file (separated by ';' at a line's end) run through the connection factory on the
        /// MySQL database that connectionString names (Server, Database, User, Password); each row answered read as a
        /// CSV row.
        /// </summary>
        private static SRL.Artifact ParseSql(string uri, string connectionString)
        {
            DbConnectionStringBuilder settings = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Func<string, string> setting = key => settings.ContainsKey(key) ? Convert.ToString(settings[key]) : null;
            CakeConnections connections = new CakeConnections(CAKEDBConnectionType.MySQL, setting("Server"), setting("Database"), setting("User") ?? setting("Uid"), setting("Password") ?? setting("Pwd"), false, null);
            SRL.Artifact artifact = new SRL.Artifact(Path.GetFileNameWithoutExtension(uri)) { Type = SRL.Artifact.DocumentType };
            using (IDbConnection connection = connections.CreateConnection())
            {
                connection.Open();
                foreach (string commandText in Regex.Split(File.ReadAllText(uri), @";\s*(?:\r?\n|$)").Where(text => !string.IsNullOrWhiteSpace(text)))
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = commandText;
                        using (IDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                AddRow(artifact, Enumerable.Range(0, reader.FieldCount).Select(column => Convert.ToString(reader.GetValue(column)).Trim()).ToArray());
                            }
                        }
                    }
                }
            }
            return artifact;
        }

        /// <summary>
        /// The artifact types the artifacts have, each once (the first spelling met), in the order met; artifacts
        /// without a type are left out.
        /// </summary>
        public static List<string> GetAllArtifactTypes(List<SRL.Artifact> artifacts)
        {
            List<string> types = new List<string>();
            foreach (SRL.Artifact artifact in artifacts ?? new List<SRL.Artifact>())
            {
                if (!string.IsNullOrWhiteSpace(artifact.Type) && !types.Contains(artifact.Type, StringComparer.OrdinalIgnoreCase))
                {
                    types.Add(artifact.Type);
                }
            }
            return types;
        }
    }
}
