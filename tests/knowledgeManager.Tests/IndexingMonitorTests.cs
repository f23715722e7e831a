/*
 * Creates a fresh MySQL database with an Indexing table of four tasks, points an environment row
 * at it, and checks what the processor's monitor control lists after reading that environment.
 * Execute opens a new connection for each batch of statements. The server must be reachable on the
 * local host with the example database already present, because the table copies the structure of
 * its LocalFile table.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.BLL.Other_connections;
using Cake.DomainReuser.IndexingAndSearch.SearchEngine.TaskMonitor;
using Cake.Engine;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The indexing task monitor: a processor's tab lists the tasks that the crawler's task driver keeps in the
    /// selected environment's crawler database (MariaDB, user ralleno of Ralleno.NET.Processors.Example/example.sql).
    /// </summary>
    public class IndexingMonitorTests
    {
        /// <summary>
        /// The first call passes an empty database name, because that batch drops and creates the
        /// test database itself. The connection and command are disposed after one non-query batch.
        /// </summary>
        private static void Execute(string dataBase, string sql)
        {
            string error = string.Empty;
            using (IDbConnection connection = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", dataBase, "ralleno", "ralleno", false, string.Empty, ref error).CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void ProcessorTabListsItsTasksFromTheCrawlerDatabase()
        {
            Execute(string.Empty, "DROP DATABASE IF EXISTS `ralleno_tests_monitor`; CREATE DATABASE `ralleno_tests_monitor`");
            // Each row stands for one status: Success 1; Success 0 with an error; Success null
            // with a process date; and no process date at all.
            Execute("ralleno_tests_monitor", "CREATE TABLE `Indexing` LIKE `ralleno_example`.`LocalFile`; " +
                "INSERT INTO `Indexing` (`Uri`, `Success`, `Error`, `ProcessDate`, `CreationDate`) VALUES " +
                "('file:///docs/a.txt', 1, NULL, '2026-01-02 10:00:00', '2026-01-01 09:00:00'), ('file:///docs/b.txt', 0, 'not found', '2026-01-02 10:00:00', '2026-01-01 09:00:00'), " +
                "('file:///docs/c.txt', NULL, NULL, '2026-01-02 10:00:00', '2026-01-01 09:00:00'), ('file:///docs/d.txt', NULL, NULL, NULL, '2026-01-01 09:00:00')");
            EnvironmentDataSet.EnvironmentRow environment = new EnvironmentDataSet().Environment.AddEnvironmentRow(1, "Tests", "127.0.0.1", "ralleno_tests_monitor", "ralleno", "ralleno");

            using (IndividualMonitorUserControl monitor = new IndividualMonitorUserControl())
            {
                monitor.Init(new DataStore(new SessionEngine(), null), KnowledgeCrawler.Process.ProcessorSettings.IndexingProcessorName);
                monitor.RefreshIndexingEnvironment(environment);

                ListView tasks = (ListView)monitor.Controls.Find("tasksListView", true).Single();
                // Each task is listed with its URI, status and error, in insertion order: Done,
                // Failed with the stored error text, Taken, Pending.
                Assert.Equal(new[] { "file:///docs/a.txt Done ", "file:///docs/b.txt Failed not found", "file:///docs/c.txt Taken ", "file:///docs/d.txt Pending " },
                    tasks.Items.Cast<ListViewItem>().Select(item => item.SubItems[0].Text + " " + item.SubItems[1].Text + " " + item.SubItems[2].Text));
                // The pending task's fifth column is left empty.
                Assert.Equal(string.Empty, tasks.Items[3].SubItems[4].Text);
            }
        }
    }
}
