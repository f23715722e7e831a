using Quarinor.Dal;
using Quarinor.Face;
using System.Data;
using System.Linq;

namespace Quarinor.Bll
{
    /// <summary>
    /// Projects of the requirements tools in the quality database. A project is known by the
    /// type and name of its database and by its code.
    /// </summary>
    public partial class ProjectRepository
    {
        private const string SELECT_PROJECT = "SELECT id, IrqaDataBase, Name, Code, Location, Path FROM IrqaProject";

        private readonly QualityDatabase _database;

        internal ProjectRepository(QualityDatabase database)
        {
            _database = database;
        }

        /// <summary>
        /// Id of the project's row, or null when the quality database doesn't hold the project.
        /// </summary>
        public int? GetIdByProject(IProject project, IDbTransaction myTransaction = null)
        {
            if (project?.Database == null)
            {
                return null;
            }
            return _database.ScalarInt(myTransaction,
                "SELECT p.id FROM IrqaProject p JOIN IrqaDataBase d ON d.id = p.IrqaDataBase WHERE d.Type = @p0 AND d.Name = @p1 AND p.Code = @p2",
                (int)project.Database.Type, project.Database.Name ?? string.Empty, project.Code ?? string.Empty);
        }

        public IrqaProject.IrqaProjectRow GetProjectByID(int id, IDbTransaction myTransaction = null)
        {
            IrqaProject.IrqaProjectDataTable table = _database.Fill(myTransaction, new IrqaProject.IrqaProjectDataTable(), SELECT_PROJECT + " WHERE id = @p0", id);
            return table.FirstOrDefault();
        }

        /// <summary>
        /// Id of the project's row; the rows of its database and of the project are added when missing.
        /// </summary>
        internal int EnsureProject(IProject project)
        {
            int? id = GetIdByProject(project);
            if (!id.HasValue)
            {
                int databaseId = EnsureDatabase(project.Database);
                _database.Execute("INSERT INTO IrqaProject (IrqaDataBase, Name, Code, Location, Path) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    databaseId, project.Name ?? string.Empty, project.Code ?? string.Empty, project.Location, project.Location);
                id = GetIdByProject(project);
            }
            return id.Value;
        }

        private int EnsureDatabase(IDatabase database)
        {
            const string SELECT_ID = "SELECT id FROM IrqaDataBase WHERE Type = @p0 AND Name = @p1";
            int? id = _database.ScalarInt(SELECT_ID, (int)database.Type, database.Name ?? string.Empty);
            if (!id.HasValue)
            {
                _database.Execute("INSERT INTO IrqaDataBase (Name, Type, Server) VALUES (@p0, @p1, @p2)",
                    database.Name ?? string.Empty, (int)database.Type, database.Server);
                id = _database.ScalarInt(SELECT_ID, (int)database.Type, database.Name ?? string.Empty);
            }
            return id.Value;
        }
    }
}
