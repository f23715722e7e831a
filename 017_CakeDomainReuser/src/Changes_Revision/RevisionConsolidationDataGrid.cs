using System.Collections.Generic;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Changes_Revision
{
    /// <summary>
    /// The revision of the library's data before it is consolidated: the changes the engine holds that are not saved
    /// to its repository yet (the elements changed, by kind and name).
    /// </summary>
    public class RevisionConsolidationDataGrid : UserControl
    {
        private readonly ListBox changesList = new ListBox();

        private DataStore dataStore;

        private FluentRibbonKnowledgeMANAGERMenu mainWindow;

        public RevisionConsolidationDataGrid()
        {
            Content = changesList;
        }

        public void Init(DataStore dataStore, FluentRibbonKnowledgeMANAGERMenu mainWindow)
        {
            this.dataStore = dataStore;
            this.mainWindow = mainWindow;
            Refresh();
        }

        public void Refresh()
        {
            List<EntityName> changedEntities = null;
            List<string> changes = null;
            dataStore.ChangesInEngine(ref changedEntities, ref changes);
            changesList.ItemsSource = changes ?? new List<string>();
        }
    }
}
