using Quarinor.Dal;

namespace Quarinor.Bll
{
    public partial class BlockRepository
    {
        /// <summary>
        /// The blocks of a project that the server processes in batch: its blocks of the requirements tool
        /// (rows with a code), in the order they were stored.
        /// </summary>
        public IrqaBlock.IrqaBlockDataTable GetBlocksByProjectForServer(int projectId)
        {
            return _database.Fill(new IrqaBlock.IrqaBlockDataTable(), SELECT_BLOCK + " WHERE IrqaProject = @p0 AND Code IS NOT NULL AND DefaultForMetrics = 0 ORDER BY id", projectId);
        }
    }
}
