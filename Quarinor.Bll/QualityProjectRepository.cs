/*
 * Reads and updates the quality database's records of quality project connections and of the
 * modules chosen in each, all through the one QualityDatabase given at construction. Connections
 * are listed per quality project, modules per connection, and a connection's project id can be set
 * or cleared.
 */
using Quarinor.Dal;

namespace Quarinor.Bll
{
    /// <summary>
    /// The quality projects in the quality database: their connections to projects of the requirements
    /// tools and the modules chosen in each connection.
    /// </summary>
    public partial class QualityProjectRepository
    {
        /// <summary>
        /// The column list for connection rows; each connection query appends its own WHERE and
        /// ORDER BY clauses to it.
        /// </summary>
        private const string SELECT_CONNECTION = "SELECT Id, QualityProjectId, UIOrder, ProjectName, ProjectLocation, ConnectionType, Server, DatabaseName, ProjectInternalCode, RmsConnectionSource, UseCredentials, IsEnabled, Version, Options, ProjectId, UserName FROM QualityProjectConnection";

        private readonly QualityDatabase _database;

        internal QualityProjectRepository(QualityDatabase database)
        {
            _database = database;
        }

        public QualityProjectDataSet.QualityProjectConnectionDataTable GetConnectionsByQualityProjectId(int qualityProjectId)
        {
            // Ordered by UIOrder so the connections come back in the order they are shown; the
            // quality project id fills @p0.
            return _database.Fill(new QualityProjectDataSet.QualityProjectConnectionDataTable(), SELECT_CONNECTION + " WHERE QualityProjectId = @p0 ORDER BY UIOrder", qualityProjectId);
        }

        public QualityProjectDataSet.QualityProjectModuleDataTable GetModulesByConnectionId(int connectionId)
        {
            return _database.Fill(new QualityProjectDataSet.QualityProjectModuleDataTable(), "SELECT Id, ConnectionId, BlockInternalCode, IsEnabled, BlockId FROM QualityProjectModule WHERE ConnectionId = @p0", connectionId);
        }

        public void UpdateConnectionProjectId(int? projectId, int connectionId)
        {
            // A null projectId writes a null ProjectId, clearing the connection's link to a
            // project.
            _database.Execute("UPDATE QualityProjectConnection SET ProjectId = @p0 WHERE Id = @p1", projectId, connectionId);
        }
    }
}
