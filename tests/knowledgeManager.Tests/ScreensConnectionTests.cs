/*
 * Saves three connection rows to a temporary XML file through SavedConnections, then reloads the
 * file and checks which rows are offered back and in what order. The most recently saved row must
 * come first and must keep its configuration ids. A row saved with the first flag false comes back
 * without its password, and a save with the second flag false returns false and is never offered.
 */
using System.IO;
using Cake.ConnectionFactory.Enums;
using Cake.Utilities;
using Quarinor.Licensing.Server;
using Xunit;

namespace knowledgeManager.Tests
{
    /// <summary>
    /// The connections the start's connection window keeps and offers again.
    /// </summary>
    public class ScreensConnectionTests
    {
        /// <summary>
        /// Builds a detached row with fixed server, user, password and configuration ids; only the
        /// database name varies, and the assertions tell the rows apart by it.
        /// </summary>
        private static RqsConnectionsDataSet.RqsConnectionsRow Connection(string database)
        {
            RqsConnectionsDataSet.RqsConnectionsRow row = new RqsConnectionsDataSet().RqsConnections.NewRqsConnectionsRow();
            row.Id = 1;
            row.DbType = CAKEDBConnectionType.MySQL;
            row.DbServer = "127.0.0.1";
            row.DbName = database;
            row.DbUser = "km";
            row.DbPassword = "secret";
            row.UseWindowsAuthentication = false;
            row.IndexerConfigurationId = 4;
            row.RetrievalConfigurationId = 2;
            return row;
        }

        [Fact]
        public void AConnectionOpenedIsOfferedAgainFirstWithItsConfigurationsAndANewOneOnlyWhereAllowed()
        {
            string file = Path.Combine(Path.GetTempPath(), "screens-connections-" + System.Guid.NewGuid() + ".xml");
            try
            {
                SavedConnections saved = new SavedConnections(file);
                Assert.True(saved.Save(Connection("older"), true, true, true));
                // The pause gives the two saves different last-use times, so the ordering checked
                // below has a clear newest row.
                System.Threading.Thread.Sleep(20);
                Assert.True(saved.Save(Connection("domain"), false, true, true));
                Assert.False(saved.Save(Connection("unknown"), true, false, true));

                // A second SavedConnections on the same file makes the order and values come from
                // what was written, not from the first object's memory.
                RqsConnectionsDataSet.RqsConnectionsRow[] offered = new SavedConnections(file).ByLastUse();
                Assert.Equal(new[] { "domain", "older" }, System.Array.ConvertAll(offered, row => row.DbName));
                // The row saved with the first flag false comes back with an empty password, while
                // the older row keeps its own.
                Assert.Equal(string.Empty, offered[0].DbPassword);
                Assert.Equal("secret", offered[1].DbPassword);
                Assert.Equal(4, offered[0].IndexerConfigurationId);
                Assert.Equal(2, offered[0].RetrievalConfigurationId);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
