using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cake.ConnectionFactory.Factory;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.Other_connections;
using Cake.Utilities;

namespace Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor
{
    /// <summary>
    /// One tab of the indexing task monitor: the tasks of one crawler processor, named by the processor and the crawler
    /// database of the environment selected. The crawler's task driver keeps them in that database's table named as the
    /// processor: each one's uri, its state (pending while not taken, taken, done or failed), error and dates.
    /// </summary>
    public class IndividualMonitorUserControl : IndexingEnvironmentBaseUserControl
    {
        private static readonly Regex tableName = new Regex(@"^\w+$");

        private readonly Label processorLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly Label environmentLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly ListView tasksListView = new ListView { Name = "tasksListView", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public IndividualMonitorUserControl()
        {
            foreach (string column in new[] { "Uri", "State", "Error", "Created", "Processed" })
            {
                tasksListView.Columns.Add(column, 150);
            }
            Controls.Add(tasksListView);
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
            tasksListView.Items.Clear();
            if (SelectedIndexingEnvironment != null && tableName.IsMatch(processorLabel.Text))
            {
                try
                {
                    LoadTasks();
                }
                catch (Exception ex)
                {
                    // A crawler database that can't be reached, or has no tasks of the processor, shows none.
                    LogV15.GetInstance().WriteException(ex);
                }
            }
        }

        /// <summary>
        /// The processor's tasks, oldest first, read as the crawler's task driver reads them.
        /// </summary>
        private void LoadTasks()
        {
            string error = string.Empty;
            using (IDbConnection connection = Factory.CreateFactory(CrawlerDatabaseType, SelectedIndexingEnvironment.CrawlerDbHost, SelectedIndexingEnvironment.CrawlerDbDatabase,
                SelectedIndexingEnvironment.CrawlerDbUser, SelectedIndexingEnvironment.CrawlerDbPassword, false, string.Empty, ref error).CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = $"SELECT `Uri`, `Success`, `Error`, `ProcessDate`, `CreationDate` FROM `{processorLabel.Text}` ORDER BY `Id`";
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string state = reader.IsDBNull(3) ? "Pending" : reader.IsDBNull(1) ? "Taken" : Convert.ToBoolean(reader.GetValue(1)) ? "Done" : "Failed";
                            tasksListView.Items.Add(new ListViewItem(new[] { reader.GetString(0), state, reader.IsDBNull(2) ? string.Empty : reader.GetString(2),
                                reader.GetDateTime(4).ToString(), reader.IsDBNull(3) ? string.Empty : reader.GetDateTime(3).ToString() }));
                        }
                    }
                }
            }
        }
    }
}
