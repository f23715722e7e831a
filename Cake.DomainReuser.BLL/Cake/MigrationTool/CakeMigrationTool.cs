using Cake.ConnectionFactory.Enums;
using Cake.Engine;
using Cake.IConnectionFactory;

namespace Cake.MigrationTool
{
    /// <summary>
    /// Brings a repository database to the version of the running engine (Cake.MigrationTool, called by the
    /// knowledge manager's start for Zaldatix repositories): the schema before the users are checked, the data and the
    /// stored version once the engine's general elements are loaded.
    /// </summary>
    public class CakeMigrationTool
    {
        private bool initialized;

        public void Init()
        {
            initialized = true;
        }

        /// <summary>
        /// Creates the repository tables a database of an older version lacks (the schema is made only of
        /// "create if missing" steps). True when the schema is at the latest version afterwards; the reason otherwise.
        /// </summary>
        public bool MigrateSchemaToLatestIfNeeded(string dbVersion, int timeout, ICakeConnections connections, CAKEDBConnectionType dbType, ref string errors)
        {
            if (!initialized || connections == null)
            {
                errors = "The migration tool is not initialized.";
                return false;
            }

            if (RepositorySchema.IsLatest(dbVersion))
            {
                return true;
            }

            return RepositorySchema.Create(connections, timeout, ref errors);
        }

        /// <summary>
        /// Stores the engine's version in the repository when it holds an older one (the data needs no conversion
        /// between the versions the schema knows).
        /// </summary>
        public bool MigrateDataAndUpdateVersionToLatestIfNeeded(string dbVersion, int timeout, CAKEEngine engine, CAKEDBConnectionType dbType, ref string errors)
        {
            if (!initialized || engine == null || engine.Connection == null)
            {
                errors = "The migration tool is not initialized.";
                return false;
            }

            if (RepositorySchema.IsLatest(dbVersion))
            {
                return true;
            }

            return RepositorySchema.WriteVersion(engine.Connection, timeout, ref errors);
        }
    }
}
