using System;
using System.Data;
using System.Linq;
using Cake.DomainReuser.Domain.Terminology.ExcelImports;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.LightOntology.Semantics.ExcelImport
{
    /// <summary>
    /// Imports semantic clusters from an Excel workbook: its first sheet, under a header row, names a cluster in its
    /// first column and the cluster's parent (blank for a root) in its second. Clusters the engine already has are
    /// not created again; ClustersCreated counts those created. OK imports and closes with true.
    /// </summary>
    public class ClusterExtractorWindow : ExcelFileImportWindow
    {
        public ClusterExtractorWindow()
            : base("Import clusters from Excel", "Excel files (*.xlsx)|*.xlsx")
        {
        }

        public int ClustersCreated { get; protected set; }

        protected override void ImportFile(string path)
        {
            DataTable sheet = FirstSheet(path);
            if (sheet != null)
            {
                Extract(sheet);
            }
        }

        /// <summary>
        /// Creates the clusters the sheet names.
        /// </summary>
        protected virtual void Extract(DataTable sheet)
        {
            foreach (DataRow row in sheet.Rows)
            {
                string name = Cell(row, 0);
                if (name.Length > 0)
                {
                    string parent = Cell(row, 1);
                    GetOrAddCluster(name, parent.Length > 0 ? GetOrAddCluster(parent, null) : null);
                }
            }
        }

        protected static string Cell(DataRow row, int column)
        {
            return column < row.Table.Columns.Count && !row.IsNull(column) ? row[column].ToString().Trim() : string.Empty;
        }

        /// <summary>
        /// The engine's cluster of that name (and parent, when given), created when it has none.
        /// </summary>
        protected SemanticItem GetOrAddCluster(string name, SemanticItem parent)
        {
            CAKEEngine engine = dataStore.Engine;
            SemanticItem cluster = engine.Semantics.Values.FirstOrDefault(item => item.Type == SemanticType.Cluster && string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase)
                && (parent == null || item.Parent == parent));
            if (cluster == null)
            {
                cluster = engine.AddSemanticItem(name, parent);
                cluster.Type = SemanticType.Cluster;
                ClustersCreated++;
            }
            return cluster;
        }
    }
}
