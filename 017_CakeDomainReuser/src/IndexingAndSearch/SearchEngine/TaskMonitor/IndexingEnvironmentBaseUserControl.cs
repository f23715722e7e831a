using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL.Other_connections;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor
{
    /// <summary>
    /// Base of the screens that work on an indexing environment: the environment selected (its crawler database) and
    /// the filter panel hidden to give its room to the main area. Setting the environment refreshes the screen's
    /// connection parameters.
    /// </summary>
    public class IndexingEnvironmentBaseUserControl : KnowledgeManagerBaseUserControl
    {
        /// <summary>
        /// The type of the crawler databases: the crawler's task driver keeps its tasks on MySQL (MariaDB).
        /// </summary>
        public const CAKEDBConnectionType CrawlerDatabaseType = CAKEDBConnectionType.MySQL;

        private EnvironmentDataSet.EnvironmentRow selectedIndexingEnvironment;

        public EnvironmentDataSet.EnvironmentRow SelectedIndexingEnvironment
        {
            get { return selectedIndexingEnvironment; }
            set
            {
                selectedIndexingEnvironment = value;
                RefreshConnectionParams();
            }
        }

        /// <summary>
        /// Shows what the selected environment holds; the screens add their own fields.
        /// </summary>
        public virtual void RefreshConnectionParams()
        {
        }

        /// <summary>
        /// Hides the filter panel when it shows (it can be shown again through ExpandOrCollapseFilter).
        /// </summary>
        protected void HideFilter()
        {
            if (FilterShown)
            {
                ExpandOrCollapseFilter();
            }
        }
    }
}
