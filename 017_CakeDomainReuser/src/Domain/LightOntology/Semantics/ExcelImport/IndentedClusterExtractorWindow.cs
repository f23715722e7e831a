using System.Collections.Generic;
using System.Data;

namespace Cake.DomainReuser.Domain.LightOntology.Semantics.ExcelImport
{
    /// <summary>
    /// Imports semantic clusters from an Excel sheet laid out as an indented tree: each column is a level, a row
    /// names its cluster in the column of its level, and the cluster's parent is the nearest row above one level up.
    /// </summary>
    public class IndentedClusterExtractorWindow : ClusterExtractorWindow
    {
        public IndentedClusterExtractorWindow()
        {
            Title = "Import indented clusters from Excel";
        }

        protected override void Extract(DataTable sheet)
        {
            List<Cake.Engine.SemanticItem> levels = new List<Cake.Engine.SemanticItem>();
            foreach (DataRow row in sheet.Rows)
            {
                for (int level = 0; level < sheet.Columns.Count; level++)
                {
                    string name = Cell(row, level);
                    if (name.Length > 0)
                    {
                        if (level > levels.Count)
                        {
                            break;
                        }
                        levels.RemoveRange(level, levels.Count - level);
                        levels.Add(GetOrAddCluster(name, level > 0 ? levels[level - 1] : null));
                        break;
                    }
                }
            }
        }
    }
}
