/*
 * Exports the loaded domain as one JSON object, assembled by hand in a StringBuilder, with
 * JsonText quoting every string value. Terms come from the domain's knowledge elements. Each
 * relationship takes its source and target from its own elements at concept order 1 and 2. The
 * text is written as UTF-8 without a byte order mark, and IO or access failures turn into a false
 * return.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// Writes the domain's thesaurus for the division to the file as JSON: the division, the domain's terms (name,
        /// language) and its relationships between terms (source, type, target). False when there is no domain or
        /// the file cannot be written.
        /// </summary>
        public bool Ralsaren_ExportDomainToFile(string division, string filePath)
        {
            // This is checked before anything is built, so a missing domain or path leaves any
            // existing file untouched.
            if (DomainArtifact == null || string.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }
            StringBuilder json = new StringBuilder();
            json.Append("{\"division\":").Append(JsonText(division)).Append(",\"terms\":[");
            // Distinct removes repeated term objects, so a term shared by several knowledge
            // elements appears once. A term with no language gets "language":null.
            json.Append(string.Join(",", DomainArtifact.KEs.Select(ke => ke.Term).Where(term => term != null).Distinct()
                .Select(term => "{\"name\":" + JsonText(term.Name) + ",\"language\":" + JsonText(term.Language != null ? term.Language.Name : null) + "}")));
            json.Append("],\"relationships\":[");
            // The source is the first term at concept order 1 and the target the first at order 2.
            // Relationships lacking either are dropped. A relationship with no kind is written
            // with "type":null.
            json.Append(string.Join(",", DomainArtifact.RSHPs.Select(rshp => new
            {
                Source = rshp.KEs.Where(ke => ke.Concept_order == 1).Select(ke => ke.Term).FirstOrDefault(),
                Target = rshp.KEs.Where(ke => ke.Concept_order == 2).Select(ke => ke.Term).FirstOrDefault(),
                Kind = rshp.Kind
            }).Where(r => r.Source != null && r.Target != null)
                .Select(r => "{\"source\":" + JsonText(r.Source.Name) + ",\"type\":" + JsonText(r.Kind != null ? r.Kind.Name : null) + ",\"target\":" + JsonText(r.Target.Name) + "}")));
            json.Append("]}");
            try
            {
                // UTF8Encoding(false) writes no byte order mark. Only IOException and
                // UnauthorizedAccessException are caught; any other exception reaches the caller.
                File.WriteAllText(filePath, json.ToString(), new UTF8Encoding(false));
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a quoted JSON string literal, or the bare word null for null input. For example,
        /// a"b becomes "a\"b".
        /// </summary>
        private static string JsonText(string text)
        {
            if (text == null)
            {
                return "null";
            }
            StringBuilder escaped = new StringBuilder("\"");
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': escaped.Append("\\\""); break;
                    case '\\': escaped.Append("\\\\"); break;
                    case '\n': escaped.Append("\\n"); break;
                    case '\r': escaped.Append("\\r"); break;
                    case '\t': escaped.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            escaped.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            escaped.Append(c);
                        }
                        break;
                }
            }
            return escaped.Append('"').ToString();
        }
    }
}
