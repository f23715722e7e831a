using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// The clusters of the term being edited, as the term editor shows them in an ElementHost: one row per
    /// cluster, by name.
    /// </summary>
    public class TermClustersDatagrid : UserControl
    {
        private readonly DataGrid clustersDatagridWPF;
        private DataStore dataStore;
        private Term term;

        public TermClustersDatagrid()
        {
            clustersDatagridWPF = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true };
            clustersDatagridWPF.Columns.Add(new DataGridTextColumn { Header = "Cluster", Binding = new System.Windows.Data.Binding("NameFormat"), SortMemberPath = "Name" });
            Content = clustersDatagridWPF;
            ClustersFromTerm = new HashSet<SemanticItem>();
        }

        /// <summary>
        /// The clusters shown (a copy of the term's, which the editor changes before it saves the term).
        /// </summary>
        public HashSet<SemanticItem> ClustersFromTerm { get; set; }

        /// <summary>
        /// Opens the grid on the term's clusters (none for a new term); read only, the grid takes no changes.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool thesaurusControl, HashSet<SemanticItem> clusters, bool readOnly)
        {
            this.dataStore = dataStore;
            this.term = term;
            ClustersFromTerm = clusters ?? new HashSet<SemanticItem>();
            IsEnabled = !readOnly;
            LoadDatagrid();
            return dataStore != null;
        }

        /// <summary>
        /// Shows the clusters in ClustersFromTerm, by name.
        /// </summary>
        public void LoadDatagrid()
        {
            clustersDatagridWPF.ItemsSource = new ObservableCollection<SemanticItem>(
                (ClustersFromTerm ?? new HashSet<SemanticItem>()).OrderBy(cluster => cluster.Name, System.StringComparer.CurrentCultureIgnoreCase));
        }
    }
}
