using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Properties;

namespace Cake.DomainReuser.IMOLAValidations.PendingRevisions
{
    /// <summary>
    /// The main window's list of the author's quality revisions that the central repository's quality checkers have
    /// processed and that are pending to be brought into the library (empty without a central repository client).
    /// </summary>
    public class PendingRevisionsDataGrid : UserControl
    {
        private readonly DataGrid revisionsGrid = new DataGrid { IsReadOnly = true, AutoGenerateColumns = true };

        private DataStore dataStore;

        private FluentRibbonKnowledgeMANAGERMenu mainWindow;

        public PendingRevisionsDataGrid()
        {
            Content = revisionsGrid;
        }

        public void Init(DataStore dataStore, FluentRibbonKnowledgeMANAGERMenu mainWindow)
        {
            this.dataStore = dataStore;
            this.mainWindow = mainWindow;
            Refresh();
        }

        public void Refresh()
        {
            revisionsGrid.ItemsSource = null;
            if (dataStore != null && dataStore.ImolaSoapClient != null)
            {
                var revisions = dataStore.ImolaSoapClient.GetProcessedQualityRevisionsByAuthorCode(Settings.Default.AuthorId);
                if (revisions != null)
                {
                    revisionsGrid.ItemsSource = revisions.DefaultView;
                }
            }
        }
    }
}
