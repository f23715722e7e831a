using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// Imports dictionary files (one term a line) into the engine: each file's terms get its term tag, semantic
    /// and language.
    /// </summary>
    public class DictionaryTagRepository
    {
        public DictionaryTagRepository(CAKEEngine engine)
        {
            Engine = engine;
        }

        public CAKEEngine Engine { get; private set; }

        public void InsertDictionaryTagToDataTable(ref DictionaryTagDataSet.DictionaryTagDataTable table, string pathDirectory, Term_Tag termTag, SemanticItem semantic, Language language, bool forcedCluster, bool keepFormat)
        {
            if (table == null)
            {
                table = new DictionaryTagDataSet.DictionaryTagDataTable();
            }
            table.AddDictionaryTagRow(pathDirectory, termTag, semantic, language, forcedCluster, keepFormat);
        }

        public void DeleteDictionaryTagToDataTable(ref DictionaryTagDataSet.DictionaryTagDataTable table, DictionaryTagDataSet.DictionaryTagRow row)
        {
            table.Rows.Remove(row);
        }

        /// <summary>
        /// Adds every listed file's terms. A term is written as the file has it when the row keeps the format,
        /// else in lower case; a term that exists with the tag gets the semantic only when the row forces it.
        /// The report (tempFile, a text file) lists per file the terms added, the terms that existed and the
        /// files that could not be read; false when a file could not be read.
        /// </summary>
        public bool AddDictionariesToKnowledgeBase(DictionaryTagDataSet.DictionaryTagDataTable table, out string tempFile, string title, bool forcedCluster, bool keepFormat)
        {
            bool ok = true;
            StringBuilder report = new StringBuilder().AppendLine(title);
            foreach (DictionaryTagDataSet.DictionaryTagRow row in table)
            {
                report.AppendLine().AppendLine(row.PathDirectory);
                string[] lines;
                try
                {
                    lines = File.ReadAllLines(row.PathDirectory);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
                {
                    report.AppendLine("  not read: " + ex.Message);
                    ok = false;
                    continue;
                }
                bool keep = row.IsKeepFormatNull() ? keepFormat : row.KeepFormat;
                bool forced = row.IsForcedClusterNull() ? forcedCluster : row.ForcedCluster;
                Term_Tag termTag = row.IsTermTagNull() ? Engine.NounType : row.TermTag;
                SemanticItem semantic = row.IsSemanticNull() ? null : row.Semantic;
                Language language = row.IsLanguageNull() ? Engine.WorkingLanguage : row.Language;
                foreach (string line in lines.Select(l => l.Trim()).Where(l => l.Length > 0).Distinct())
                {
                    string name = keep ? line : line.ToLower(CultureInfo.CurrentCulture);
                    Term existing = Engine.Term(name, false, false).Values.FirstOrDefault(term => term.Kind == termTag);
                    if (existing == null)
                    {
                        Engine.GetLoadOrCreateTerm(name, termTag, language, semantic);
                        report.AppendLine("  added: " + name);
                    }
                    else
                    {
                        if (forced && semantic != null)
                        {
                            existing.AddCluster(semantic);
                        }
                        report.AppendLine("  existed: " + name);
                    }
                }
            }
            tempFile = Path.Combine(Path.GetTempPath(), "AddDictionary_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(tempFile, report.ToString());
            return ok;
        }
    }
}
