using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.ThesaurusLibrary
{
    public partial class ThesaurusRepository
    {
        /// <summary>
        /// Whether the file names its relationships' types (a relationships file: lines of source term, relationship
        /// type and target term, tab separated), so that importing it may define new semantics.
        /// </summary>
        public bool FormatCanDefineNewSemantics(string fileName)
        {
            return File.Exists(fileName) && File.ReadLines(fileName).Any(line => line.Split('\t').Count(cell => cell.Trim().Length > 0) >= 3);
        }

        /// <summary>
        /// Imports the thesaurus file into the engine, its new terms in the language: a relationships file (see
        /// FormatCanDefineNewSemantics) relates its terms by the types it names, types the engine lacks made new
        /// semantics when defineNewSemantics (its lines left out otherwise); any other file is a hierarchy (lines
        /// indented with tabs by depth) whose entries are related (generalization/specialization) to the entry above
        /// them. Counts what is new; the lines left out are written to the log file.
        /// </summary>
        public void ImportProcess(string fileName, Language language, out int addedTerms, out int addedRelationships, out int addedAbbreviations,
            string logFileName, bool defineNewSemantics)
        {
            addedTerms = addedRelationships = addedAbbreviations = 0;
            StringBuilder log = new StringBuilder();
            int termsBefore = Engine.Terms.Count;
            if (FormatCanDefineNewSemantics(fileName))
            {
                foreach (string line in File.ReadLines(fileName).Where(l => l.Trim().Length > 0))
                {
                    string[] cells = line.Split('\t').Select(cell => cell.Trim()).Where(cell => cell.Length > 0).ToArray();
                    if (cells.Length < 3)
                    {
                        log.AppendLine("Not a relationship: " + line);
                        continue;
                    }
                    SemanticItem type = Engine.Semantics.Values.FirstOrDefault(s => string.Equals(s.Name, cells[1], StringComparison.OrdinalIgnoreCase));
                    if (type == null)
                    {
                        if (!defineNewSemantics)
                        {
                            log.AppendLine("Unknown relationship type: " + line);
                            continue;
                        }
                        type = Engine.AddSemanticItem(cells[1], null);
                    }
                    if (Relate(ImportedTerm(cells[0], language), ImportedTerm(cells[2], language), type))
                    {
                        addedRelationships++;
                    }
                }
            }
            else
            {
                foreach (string line in File.ReadLines(fileName).Where(l => l.Trim().Length > 0))
                {
                    ImportedTerm(line.Trim(), language);
                }
                AddHierarchy(new HierarchicalThesaurusFile(fileName).Roots, language, ref addedRelationships);
            }
            addedTerms = Engine.Terms.Count - termsBefore;
            if (log.Length > 0 && !string.IsNullOrWhiteSpace(logFileName))
            {
                File.WriteAllText(logFileName, log.ToString());
            }
            Refresh();
        }

        private void AddHierarchy(IEnumerable<HierarchicalThesaurusFile.Entry> entries, Language language, ref int addedRelationships)
        {
            foreach (HierarchicalThesaurusFile.Entry entry in entries)
            {
                if (entry.Parent != null && Relate(ImportedTerm(entry.Parent.Name, language), ImportedTerm(entry.Name, language), Engine.Semantics_GeneralizationSpecialization))
                {
                    addedRelationships++;
                }
                AddHierarchy(entry.Children, language, ref addedRelationships);
            }
        }

        private Term ImportedTerm(string name, Language language)
        {
            return Engine.GetLoadOrCreateTerm(name, Engine.NounType, language, null);
        }

        private bool Relate(Term ascendant, Term descendant, SemanticItem type)
        {
            if (ascendant == null || descendant == null || type == null
                || Engine.TermRelations.Any(r => r.Item1 == ascendant && r.Item2 == descendant && r.Item3 == type))
            {
                return false;
            }
            Engine.AddTermRelation(ascendant, descendant, type);
            return true;
        }
    }
}
