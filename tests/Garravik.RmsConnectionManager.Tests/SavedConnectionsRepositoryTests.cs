/*
 * Points ConnectionsRepositoryBL at a connections file in a GUID-named temporary folder through
 * QUARINOR_CONNECTIONS_FILE. The variable is set in the constructor and cleared in Dispose. One
 * test takes a repository through its whole life: adds, a refused name clash, a reload, imports,
 * last usage and deletes. A second instance built on the same file sees what the first one wrote,
 * so the file is the state the two instances share.
 */
using System;
using System.IO;
using System.Linq;
using Cake.Engine;
using Cake.Engine.RmsConnections;
using Quarinor.Bll;
using Xunit;

namespace Garravik.RmsConnectionManager.Tests
{
    /// <summary>
    /// The saved connections the grid lists: add, name check, duplicate, last usage, delete.
    /// </summary>
    public class SavedConnectionsRepositoryTests : IDisposable
    {
        /// <summary>
        /// Dispose deletes this file's whole folder.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "conns_" + Guid.NewGuid().ToString("N"), "RmsConnections.xml");

        public SavedConnectionsRepositoryTests()
        {
            Environment.SetEnvironmentVariable("QUARINOR_CONNECTIONS_FILE", file);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("QUARINOR_CONNECTIONS_FILE", null);
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void ConnectionsAreSavedDuplicatedUnderANewNameUsedAndDeleted()
        {
            ConnectionsRepositoryBL repository = new ConnectionsRepositoryBL(true);
            int doorsId = 0, integrityId = 0;
            // Each successful add fills its id through the ref argument, and the two ids differ.
            Assert.True(repository.AddConnection("Avionics", "DOORS 9.7", RequirementManagementSystem.Doors, "36677@127.0.0.1", "/Avionics/Navigation", "NAV01", "provider=doors;DatabaseServer=36677@127.0.0.1", ref doorsId));
            Assert.True(repository.AddConnection("Brakes", null, RequirementManagementSystem.Integrity, "http://127.0.0.1:7001", "Brake System", "INT100", "provider=integrity", ref integrityId));
            Assert.NotEqual(doorsId, integrityId);
            // A name is taken whatever its case, except by the connection being edited.
            Assert.False(repository.AddConnection("AVIONICS", null, RequirementManagementSystem.Doors, null, null, null, null, ref doorsId));
            // With null as the second argument, every connection is checked. With 1, the first
            // connection's id, that connection is left out, so its own name stays free.
            Assert.True(repository.ExistsConnectionName("avionics", null));
            Assert.False(repository.ExistsConnectionName("Avionics", 1));

            // A new instance reads the same file, so everything added above is reloaded from disk.
            ConnectionsRepositoryBL reopened = new ConnectionsRepositoryBL(true);
            RmsConnectionsRow doors = reopened.GetConnections().Rows.Cast<RmsConnectionsRow>().Single(row => row.ConnectionName == "Avionics");
            // The row converts back into connection parameters; ServerName is the fourth argument
            // that was given to AddConnection.
            RMSConnectionParameters parameters = doors.GetRMSConnectionParameters();
            Assert.Equal(RequirementManagementSystem.Doors, parameters.DbType);
            Assert.Equal("/Avionics/Navigation", parameters.ProjectName);
            Assert.Equal("NAV01", parameters.ProjectInternalCode);
            Assert.Equal("36677@127.0.0.1", parameters.ServerName);

            // Importing an existing row adds a copy. A name that is already taken gets the next
            // free number in brackets: first Avionics (2), then Avionics (3).
            Assert.True(reopened.ImportNewConnection(doors));
            Assert.True(reopened.ImportNewConnection(doors));
            Assert.Equal(new[] { "Avionics", "Avionics (2)", "Avionics (3)", "Brakes" }, reopened.GetConnections().Rows.Cast<RmsConnectionsRow>().Select(row => row.ConnectionName).OrderBy(name => name));

            Assert.True(reopened.UpdateLastUsageDateById(integrityId));
            // After Brakes is marked as used it comes first in the default view, so that view
            // lists the most recently used connection first.
            Assert.Equal("Brakes", ((RmsConnectionsRow)reopened.GetConnections().DefaultView[0].Row).ConnectionName);

            Assert.True(reopened.DeleteConnectionById(doorsId));
            // A second delete of the same id finds nothing and returns false.
            Assert.False(reopened.DeleteConnectionById(doorsId));
            // Four rows minus the deleted Avionics leaves three: the two copies and Brakes.
            Assert.Equal(3, reopened.GetConnections().Rows.Count);
            Assert.True(reopened.DeleteAllConnections());
            Assert.Equal(0, reopened.GetConnections().Rows.Count);
        }
    }
}
