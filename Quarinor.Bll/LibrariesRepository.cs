/*
 * Stores one configuration row per quality-project connection, holding the transformation schema
 * and the advanced parsing text. Each method keys the row by connection id. Inserts and updates
 * can run in the caller's transaction.
 */
using System.Data;

namespace Quarinor.Bll
{
    /// <summary>
    /// The knowledge-source configuration of a quality project's connection (its transformation schema and
    /// advanced parsing settings), kept in QualityProjectConnectionConfiguration.
    /// </summary>
    public class LibrariesRepository
    {
        /// <summary>
        /// Runs every query. It is the shared quality database helper handed in by the assembly.
        /// </summary>
        private readonly QualityDatabase _database;

        internal LibrariesRepository(QualityDatabase database)
        {
            _database = database;
        }

        /// <summary>
        /// The configuration row of the connection (Id, ConnectionId, TransformationSchema, AdvancedParsing), or null.
        /// </summary>
        public DataRow GetConfigurationByQPConnectionId(int connectionId)
        {
            // Every call runs a new query; nothing is cached between calls.
            DataTable table = _database.Fill(new DataTable("QualityProjectConnectionConfiguration"), "SELECT Id, ConnectionId, TransformationSchema, AdvancedParsing FROM QualityProjectConnectionConfiguration WHERE ConnectionId = @p0", connectionId);
            // If several rows share the connection id, only the first one returned is used.
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        public bool InsertConfiguration(int connectionId, string transformationSchema, string advancedParsing, ref int newConfigurationId, IDbTransaction transaction)
        {
            // LAST_INSERT_ID runs in the same batch, so it returns the id generated by this insert
            // on the same connection.
            int? id = _database.ScalarInt(transaction, "INSERT INTO QualityProjectConnectionConfiguration (ConnectionId, TransformationSchema, AdvancedParsing) VALUES (@p0, @p1, @p2); SELECT LAST_INSERT_ID()", connectionId, transformationSchema, advancedParsing);
            // When no id comes back, the ref value becomes 0 and the method returns false.
            newConfigurationId = id ?? 0;
            return id.HasValue;
        }

        public int UpdateConfigurationByQPConnectionId(int connectionId, string transformationSchema, string advancedParsing, IDbTransaction transaction)
        {
            // Returns the number of rows changed. It is 0 when the connection has no configuration
            // row, because the update never inserts one.
            return _database.Execute(transaction, "UPDATE QualityProjectConnectionConfiguration SET TransformationSchema = @p0, AdvancedParsing = @p1 WHERE ConnectionId = @p2", transformationSchema, advancedParsing, connectionId);
        }
    }
}
