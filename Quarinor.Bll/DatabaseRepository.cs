using Cake.Engine;

namespace Quarinor.Bll
{
    /// <summary>
    /// Databases of the requirements tools (IrqaDataBase rows) in the quality database.
    /// </summary>
    public partial class DatabaseRepository
    {
        private readonly QualityDatabase _database;

        internal DatabaseRepository(QualityDatabase database)
        {
            _database = database;
        }

        /// <summary>
        /// Deletes a database with its projects, their blocks and requirements, the metrics those
        /// blocks were given and the quality projects' links to them. The engine's knowledge
        /// (terms, patterns) belongs to no database, so the repository keeps it.
        /// </summary>
        public void DeleteCascadeDataBase(int databaseId, CAKEEngine repository)
        {
            const string BLOCKS = "SELECT b.id FROM IrqaBlock b JOIN IrqaProject p ON p.id = b.IrqaProject WHERE p.IrqaDataBase = @p0";
            const string PROJECTS = "SELECT id FROM IrqaProject WHERE IrqaDataBase = @p0";

            _database.Execute("DELETE FROM IrqaRequisite WHERE IrqaBlock IN (" + BLOCKS + ")", databaseId);
            _database.Execute("DELETE FROM IrqaBlockMetric WHERE IrqaBlock IN (" + BLOCKS + ")", databaseId);
            _database.Execute("DELETE FROM QualityProjectModule WHERE BlockId IN (" + BLOCKS + ")", databaseId);
            _database.Execute("UPDATE QualityProjectConnection SET ProjectId = NULL WHERE ProjectId IN (" + PROJECTS + ")", databaseId);
            _database.Execute("UPDATE IrqaBlock SET MetricsBlock = NULL WHERE MetricsBlock IN (SELECT id FROM (" + BLOCKS + ") t)", databaseId);
            _database.Execute("DELETE FROM IrqaBlock WHERE IrqaProject IN (" + PROJECTS + ")", databaseId);
            _database.Execute("DELETE FROM IrqaProject WHERE IrqaDataBase = @p0", databaseId);
            _database.Execute("DELETE FROM IrqaDataBase WHERE id = @p0", databaseId);
        }
    }
}
