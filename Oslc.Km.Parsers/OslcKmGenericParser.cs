using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Oslc.Km.Parsers
{
    /// <summary>
    /// Reads an outside source into SRL artifacts, one per source. Plain text: one term per line. CSV: a row
    /// "term[,cluster]" is a term, a row "source,relationship,target" a relationship between two terms.
    /// </summary>
    public static class OslcKmGenericParser
    {
        public static List<SRL.Artifact> Parse(OslcKmType type, string uri, string connectionString, string csvDelimiter, object credentials, object progress, bool onlyStructure)
        {
            if (type != OslcKmType.PLAIN_TEXT && type != OslcKmType.CSV)
            {
                throw new NotSupportedException(string.Format("No parser reads {0} sources.", type));
            }
            if (!File.Exists(uri))
            {
                return null;
            }

            SRL.Artifact artifact = new SRL.Artifact(Path.GetFileNameWithoutExtension(uri));
            char delimiter = string.IsNullOrEmpty(csvDelimiter) ? ',' : csvDelimiter[0];
            foreach (string line in File.ReadAllLines(uri))
            {
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }
                if (type == OslcKmType.PLAIN_TEXT)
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
    }
}
