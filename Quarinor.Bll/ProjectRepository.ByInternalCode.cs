namespace Quarinor.Bll
{
    public partial class ProjectRepository
    {
        /// <summary>
        /// Id of the project with this code in the database, or null when the database holds no such project.
        /// </summary>
        public int? GetIdByInternalCodeAndDatabaseId(string internalCode, int databaseId)
        {
            return _database.ScalarInt(null, "SELECT id FROM IrqaProject WHERE Code = @p0 AND IrqaDataBase = @p1", internalCode ?? string.Empty, databaseId);
        }
    }
}
