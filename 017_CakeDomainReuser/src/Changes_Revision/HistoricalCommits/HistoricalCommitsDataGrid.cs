using System.Data;
using System.Linq;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;

namespace Cake.DomainReuser.Changes_Revision.HistoricalCommits
{
    /// <summary>
    /// The main window's list of the library's commits to the central repository, as the repository database
    /// records them (the engine's historical commits), newest first.
    /// </summary>
    public class HistoricalCommitsDataGrid : UserControl
    {
        private readonly DataGrid commitsGrid = new DataGrid { IsReadOnly = true, AutoGenerateColumns = true, SelectionMode = DataGridSelectionMode.Single };

        private DataStore dataStore;

        private FluentRibbonKnowledgeMANAGERMenu mainWindow;

        public HistoricalCommitsDataGrid()
        {
            Content = commitsGrid;
        }

        public void Init(DataStore dataStore, FluentRibbonKnowledgeMANAGERMenu mainWindow)
        {
            this.dataStore = dataStore;
            this.mainWindow = mainWindow;
            Refresh(null);
        }

        /// <summary>
        /// Reads the commits again and selects the given revision (the one just committed), when given.
        /// </summary>
        public void Refresh(string revision)
        {
            DataTable commits = dataStore.Engine.Imola_GetHistoricalCommits();
            commitsGrid.ItemsSource = commits.DefaultView;
            if (!string.IsNullOrEmpty(revision))
            {
                DataRowView selected = commits.DefaultView.Cast<DataRowView>().FirstOrDefault(row => string.Equals(row["Revision"] as string, revision));
                if (selected != null)
                {
                    commitsGrid.SelectedItem = selected;
                    commitsGrid.ScrollIntoView(selected);
                }
            }
        }
    }
}
