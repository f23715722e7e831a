using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Oslc.Km.Parsers
{
    /// <summary>
    /// Reads an outside source into SRL artifacts, one per source (of type Document). Plain text (and text files):
    /// one term per line. CSV: a row "term[,cluster]" is a term, a row "source,relationship,target" a relationship
    /// between two terms.
    /// </summary>
    public static class OslcKmGenericParser
    {
        public static List<SRL.Artifact> Parse(OslcKmType type, string uri, string connectionString, string csvDelimiter, object credentials = null, object progress = null, bool onlyStructure = false)
        {
            if (type != OslcKmType.PLAIN_TEXT && type != OslcKmType.TextFile && type != OslcKmType.CSV)
            {
                throw new NotSupportedException(string.Format("No parser reads {0} sources.", type));
            }
            if (!File.Exists(uri))
            {
                return null;
            }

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
                string[] cells = line.Split(delimiter).Select(cell => cell.Trim()).ToArray();
                if (cells.Length >= 3)
                {
                    artifact.Relationships.Add(new SRL.Relationship(cells[0], cells[1], cells[2]));
                }
                else
                {
                    artifact.Terms.Add(new SRL.Term(cells[0], cells.Length > 1 && cells[1].Length > 0 ? cells[1] : null));
                }
            }
            return new List<SRL.Artifact> { artifact };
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
