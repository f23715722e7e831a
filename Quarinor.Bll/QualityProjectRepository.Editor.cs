/*
 * Reads and changes quality projects, their connections and the modules of those connections, for
 * the project editor and the saved-connections grid. FillFullQualityProjectById loads one project
 * into a typed data set. It merges each connection's knowledge-source configuration through the
 * manager's LibrariesRepository. The delete methods remove child rows before their parents.
 * Inserts can run in the caller's transaction and return the new id through LAST_INSERT_ID.
 */
using System;
using System.Data;
using System.Linq;
using Quarinor.Dal;

namespace Quarinor.Bll
{
    /// <summary>
    /// The quality projects as the quality-project editor and the saved-connections grid keep them: the projects
    /// with their description and last usage, their connections and modules added, changed and removed (in the
    /// caller's transaction when one is given).
    /// </summary>
    public partial class QualityProjectRepository
    {
        /// <summary>
        /// The column list used by every project query; WHERE and ORDER BY clauses are appended to
        /// it.
        /// </summary>
        private const string SELECT_PROJECT = "SELECT Id, Name, DatabaseName, CreationDate, ModificationDate, Owner, Description, LastUsageDate FROM QualityProject";
        /// <summary>
        /// Replaces the FROM clause of SELECT_CONNECTION, so the editor's columns go after that
        /// query's columns and the FROM clause is put back.
        /// </summary>
        private const string CONNECTION_EDITOR_COLUMNS = ", ConnectionName, ConnectionDescription, UseAD FROM QualityProjectConnection";

        /// <summary>
        /// The manager the repository belongs to, whose connection holds the callers' transactions.
        /// </summary>
        public DataBaseManager DatabaseManager { get; internal set; }

        public QualityProjectDataSet.QualityProjectDataTable GetQualityProjects()
        {
            return _database.Fill(new QualityProjectDataSet.QualityProjectDataTable(), SELECT_PROJECT + " ORDER BY Name");
        }

        public QualityProjectDataSet.QualityProjectRow GetQualityProjectById(int qualityProjectId)
        {
            // Null when no project has the id.
            return _database.Fill(new QualityProjectDataSet.QualityProjectDataTable(), SELECT_PROJECT + " WHERE Id = @p0", qualityProjectId).FirstOrDefault();
        }

        /// <summary>
        /// Reads the project, its connections (in UI order, with their knowledge-source configuration) and their
        /// modules into the data set. False when there is no such project.
        /// </summary>
        public bool FillFullQualityProjectById(int qualityProjectId, QualityProjectDataSet data)
        {
            // Fill adds rows to the data set's table, which may already hold other projects, so
            // the check below looks for this id.
            _database.Fill(data.QualityProject, SELECT_PROJECT + " WHERE Id = @p0", qualityProjectId);
            if (!data.QualityProject.Any(p => p.Id == qualityProjectId))
            {
                return false;
            }
            // Connections come back in their UIOrder.
            _database.Fill(data.QualityProjectConnection, SELECT_CONNECTION.Replace(" FROM QualityProjectConnection", CONNECTION_EDITOR_COLUMNS) + " WHERE QualityProjectId = @p0 ORDER BY UIOrder", qualityProjectId);
            // Only this project's connections are visited, from a list copied before their rows
            // are changed.
            foreach (QualityProjectDataSet.QualityProjectConnectionRow connection in data.QualityProjectConnection.Where(c => c.QualityProjectId == qualityProjectId).ToList())
            {
                // Without a DatabaseManager no configuration is merged and the Config_ columns
                // stay unset.
                DataRow configuration = DatabaseManager?.LibrariesRepository.GetConfigurationByQPConnectionId(connection.Id);
                if (configuration != null)
                {
                    connection["Config_TransformationSchema"] = configuration["TransformationSchema"];
                    connection["Config_AdvancedParsing"] = configuration["AdvancedParsing"];
                    // The merged configuration values are marked unchanged, so they are not taken
                    // for edits.
                    connection.AcceptChanges();
                }
                // Modules of every connection are added to the same module table.
                _database.Fill(data.QualityProjectModule, "SELECT Id, ConnectionId, BlockInternalCode, IsEnabled, BlockId, BlockName FROM QualityProjectModule WHERE ConnectionId = @p0", connection.Id);
            }
            return true;
        }

        /// <summary>
        /// The new project's id, or null when it was not inserted.
        /// </summary>
        public int? InsertQualityProject(string name, string description, DateTime creationDate, IDbTransaction transaction)
        {
            // Creation and modification dates both take creationDate (@p2), and Owner is always 0.
            return _database.ScalarInt(transaction, "INSERT INTO QualityProject (Name, Description, CreationDate, ModificationDate, Owner) VALUES (@p0, @p1, @p2, @p2, 0); SELECT LAST_INSERT_ID()", name, description, creationDate);
        }

        public int Update(string name, string description, int qualityProjectId)
        {
            // The modification date is the local time of the update.
            return _database.Execute("UPDATE QualityProject SET Name = @p0, Description = @p1, ModificationDate = @p2 WHERE Id = @p3", name, description, DateTime.Now, qualityProjectId);
        }

        public int UpdateLastUsage(DateTime lastUsage, int qualityProjectId)
        {
            return _database.Execute("UPDATE QualityProject SET LastUsageDate = @p0 WHERE Id = @p1", lastUsage, qualityProjectId);
        }

        /// <summary>
        /// Removes the project with its connections, their configurations and modules. False when there was no such project.
        /// </summary>
        public bool DeleteQualityProjectById(int qualityProjectId)
        {
            // Modules and configurations point at connections, so they are deleted first, then the
            // connections, and the project row last.
            _database.Execute("DELETE m FROM QualityProjectModule m JOIN QualityProjectConnection c ON m.ConnectionId = c.Id WHERE c.QualityProjectId = @p0", qualityProjectId);
            _database.Execute("DELETE f FROM QualityProjectConnectionConfiguration f JOIN QualityProjectConnection c ON f.ConnectionId = c.Id WHERE c.QualityProjectId = @p0", qualityProjectId);
            _database.Execute("DELETE FROM QualityProjectConnection WHERE QualityProjectId = @p0", qualityProjectId);
            // True only when the project row itself was deleted.
            return _database.Execute("DELETE FROM QualityProject WHERE Id = @p0", qualityProjectId) > 0;
        }

        public int? InsertConnection(int qualityProjectId, int? projectId, string connectionName, string connectionDescription, int connectionType, string server, string projectName, string projectInternalCode, string connectionString, bool useAD, bool isEnabled, int? uiOrder, IDbTransaction transaction)
        {
            // The connection string is stored in RmsConnectionSource, and a null uiOrder is stored
            // as 0.
            return _database.ScalarInt(transaction, "INSERT INTO QualityProjectConnection (QualityProjectId, ProjectId, ConnectionName, ConnectionDescription, ConnectionType, Server, ProjectName, ProjectInternalCode, RmsConnectionSource, UseAD, IsEnabled, UIOrder) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11); SELECT LAST_INSERT_ID()",
                qualityProjectId, projectId, connectionName, connectionDescription, connectionType, server, projectName, projectInternalCode, connectionString, useAD, isEnabled, uiOrder ?? 0);
        }

        public int UpdateConnection(int? projectId, string connectionName, string connectionDescription, int connectionType, string server, string projectName, string projectInternalCode, string connectionString, bool useAD, bool isEnabled, int? uiOrder, int connectionId)
        {
            // Every column is overwritten; a null uiOrder becomes 0 here as well.
            return _database.Execute("UPDATE QualityProjectConnection SET ProjectId = @p0, ConnectionName = @p1, ConnectionDescription = @p2, ConnectionType = @p3, Server = @p4, ProjectName = @p5, ProjectInternalCode = @p6, RmsConnectionSource = @p7, UseAD = @p8, IsEnabled = @p9, UIOrder = @p10 WHERE Id = @p11",
                projectId, connectionName, connectionDescription, connectionType, server, projectName, projectInternalCode, connectionString, useAD, isEnabled, uiOrder ?? 0, connectionId);
        }

        /// <summary>
        /// Removes the connection with its configuration and modules.
        /// </summary>
        public int DeleteConnection(int connectionId)
        {
            // Child rows go before the connection itself. The count returned is only for the
            // connection row.
            _database.Execute("DELETE FROM QualityProjectModule WHERE ConnectionId = @p0", connectionId);
            _database.Execute("DELETE FROM QualityProjectConnectionConfiguration WHERE ConnectionId = @p0", connectionId);
            return _database.Execute("DELETE FROM QualityProjectConnection WHERE Id = @p0", connectionId);
        }

        public int? InsertModule(int connectionId, int? blockId, string blockName, string blockInternalCode, bool isEnabled, IDbTransaction transaction)
        {
            // Returns the new module id, or null when none came back.
            return _database.ScalarInt(transaction, "INSERT INTO QualityProjectModule (ConnectionId, BlockId, BlockName, BlockInternalCode, IsEnabled) VALUES (@p0, @p1, @p2, @p3, @p4); SELECT LAST_INSERT_ID()", connectionId, blockId, blockName, blockInternalCode, isEnabled);
        }

        public int UpdateModule(int? blockId, string blockName, string blockInternalCode, bool isEnabled, int moduleId)
        {
            return _database.Execute("UPDATE QualityProjectModule SET BlockId = @p0, BlockName = @p1, BlockInternalCode = @p2, IsEnabled = @p3 WHERE Id = @p4", blockId, blockName, blockInternalCode, isEnabled, moduleId);
        }

        public int DeleteModule(int moduleId)
        {
            // Returns 0 when no module has the id.
            return _database.Execute("DELETE FROM QualityProjectModule WHERE Id = @p0", moduleId);
        }
    }
}
