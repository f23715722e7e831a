using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.Other_connections;

namespace Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor
{
    /// <summary>
    /// One tab of the indexing task monitor (017's own, written from the monitor's calls): the tasks of one crawler
    /// processor, named by the processor and the crawler database of the environment selected.
    /// </summary>
    public class IndividualMonitorUserControl : IndexingEnvironmentBaseUserControl
    {
        private readonly Label processorLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly Label environmentLabel = new Label { Dock = DockStyle.Top, AutoSize = true };

        public IndividualMonitorUserControl()
        {
            Controls.Add(environmentLabel);
            Controls.Add(processorLabel);
        }

        public bool Init(DataStore dataStore, string processorName)
        {
            processorLabel.Text = processorName;
            return Init(dataStore);
        }

        /// <summary>
        /// The environment whose crawler database holds the processor's tasks; none clears it.
        /// </summary>
        public void RefreshIndexingEnvironment(EnvironmentDataSet.EnvironmentRow indexingEnvironment)
        {
            SelectedIndexingEnvironment = indexingEnvironment;
        }

        public override void RefreshConnectionParams()
        {
            base.RefreshConnectionParams();
            environmentLabel.Text = SelectedIndexingEnvironment != null
                ? SelectedIndexingEnvironment.CrawlerDbHost + " / " + SelectedIndexingEnvironment.CrawlerDbDatabase
                : string.Empty;
        }
    }
}
