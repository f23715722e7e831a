using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.Terminology.ExcelImports
{
    /// <summary>
    /// Imports terms and their relationships from an Excel metadata map: the first sheet, under a header row, lays
    /// the terms out as an indented tree (each column a level, a row's term in the column of its level); each term is
    /// related (generalization/specialization) to the nearest row above it one level up. Terms the engine lacks are
    /// created; TermsAdded and RelationshipsAdded count what is new; a row with no term one level up goes to
    /// ErrorsAsDataTable (term, error). OK imports and closes with true.
    /// </summary>
    public class RelationshipTreeExtractorWindow : ExcelFileImportWindow
    {
        public RelationshipTreeExtractorWindow()
            : base("Import terms and relationships from Excel", TermExtractorResources.EXCELFILTERFILES)
        {
        }

        public int TermsAdded { get; private set; }

        public int RelationshipsAdded { get; private set; }

        public DataTable ErrorsAsDataTable { get; private set; }

        protected override void ImportFile(string path)
        {
            ErrorsAsDataTable = new DataTable();
            ErrorsAsDataTable.Columns.Add(TermExtractorResources.COLUMNTERMTITLE);
            ErrorsAsDataTable.Columns.Add(TermExtractorResources.COLUMNERRORTITLE);
            DataTable sheet = FirstSheet(path);
            if (sheet != null)
            {
                Extract(sheet);
            }
        }

        private void Extract(DataTable sheet)
        {
            CAKEEngine engine = dataStore.Engine;
            List<Term> levels = new List<Term>();
            foreach (DataRow row in sheet.Rows)
            {
                for (int level = 0; level < sheet.Columns.Count; level++)
                {
                    string name = row.IsNull(level) ? string.Empty : row[level].ToString().Trim();
                    if (name.Length == 0)
                    {
                        continue;
                    }
                    if (level > levels.Count)
                    {
                        ErrorsAsDataTable.Rows.Add(name, "No term one level up");
                        break;
                    }
                    if (engine.Term(name, false, false).Count == 0)
                    {
                        TermsAdded++;
                    }
                    Term term = engine.GetLoadOrCreateTerm(name, null, null, null);
                    if (level > 0)
                    {
                        Term parent = levels[level - 1];
                        SemanticItem type = engine.Semantics_GeneralizationSpecialization;
                        if (!engine.TermRelations.Any(relation => relation.Item1 == parent && relation.Item2 == term && relation.Item3 == type))
                        {
                            engine.AddTermRelation(parent, term, type);
                            RelationshipsAdded++;
                        }
                    }
                    levels.RemoveRange(level, levels.Count - level);
                    levels.Add(term);
                    break;
                }
            }
        }
    }
}
