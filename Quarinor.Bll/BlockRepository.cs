using Quarinor.Dal;
using Quarinor.Face;
using System.Linq;

namespace Quarinor.Bll
{
    /// <summary>
    /// Blocks of the projects and the metric templates (blocks marked as default for default
    /// metrics) in the quality database.
    /// </summary>
    public partial class BlockRepository
    {
        internal const string SELECT_BLOCK = "SELECT id, IrqaProject, Code, Name, Location, Url, MetricsBlock, DefaultForMetrics, MetricsDescription, CustomReportNotification FROM IrqaBlock";

        private readonly QualityDatabase _database;

        internal BlockRepository(QualityDatabase database)
        {
            _database = database;
        }

        /// <summary>
        /// The metric templates: the blocks whose metrics other blocks may take.
        /// </summary>
        public IrqaBlock.IrqaBlockDataTable GetDefaultBlocksForDefaultMetrics()
        {
            return _database.Fill(new IrqaBlock.IrqaBlockDataTable(), SELECT_BLOCK + " WHERE DefaultForMetrics = 1 ORDER BY id");
        }

        /// <summary>
        /// The aggregation blocks of a project: its blocks that stand for no module of the requirements tool
        /// (rows without a code), as the project's tree lists them after its modules.
        /// </summary>
        public IrqaBlock.IrqaBlockDataTable GetAllAggregationBlocksByProjectId(int projectId)
        {
            return _database.Fill(new IrqaBlock.IrqaBlockDataTable(), SELECT_BLOCK + " WHERE IrqaProject = @p0 AND Code IS NULL AND DefaultForMetrics = 0 ORDER BY id", projectId);
        }

        /// <summary>
        /// The row of a block of the requirements tool, or null when the quality database doesn't hold it.
        /// </summary>
        public IrqaBlock.IrqaBlockRow GetBlockRowByIBlock(IBlock block)
        {
            int? projectId = block?.Project == null ? null : new ProjectRepository(_database).GetIdByProject(block.Project);
            if (!projectId.HasValue)
            {
                return null;
            }
            return _database.Fill(new IrqaBlock.IrqaBlockDataTable(), SELECT_BLOCK + " WHERE IrqaProject = @p0 AND Code = @p1", projectId.Value, block.Code).FirstOrDefault();
        }

        internal IrqaBlock.IrqaBlockRow GetBlockById(int id)
        {
            return _database.Fill(new IrqaBlock.IrqaBlockDataTable(), SELECT_BLOCK + " WHERE id = @p0", id).FirstOrDefault();
        }

        /// <summary>
        /// The row of a block of a project, added when missing.
        /// </summary>
        internal IrqaBlock.IrqaBlockRow EnsureBlock(int projectId, IBlock block)
        {
            const string WHERE = " WHERE IrqaProject = @p0 AND Code = @p1";
            IrqaBlock.IrqaBlockRow row = _database.Fill(new IrqaBlock.IrqaBlockDataTable(), SELECT_BLOCK + WHERE, projectId, block.Code).FirstOrDefault();
            if (row == null)
            {
                _database.Execute("INSERT INTO IrqaBlock (IrqaProject, Code, Name, Location, Url, DefaultForMetrics) VALUES (@p0, @p1, @p2, @p3, @p4, 0)",
                    projectId, block.Code, block.Name ?? block.Code ?? string.Empty, block.Location, block.Url);
                row = _database.Fill(new IrqaBlock.IrqaBlockDataTable(), SELECT_BLOCK + WHERE, projectId, block.Code).FirstOrDefault();
            }
            return row;
        }

        /// <summary>
        /// Makes a block take the metrics of a template.
        /// </summary>
        internal bool SetMetricsBlock(int blockId, int templateId)
        {
            IrqaBlock.IrqaBlockRow template = GetBlockById(templateId);
            if (template == null || !template.DefaultForMetrics)
            {
                return false;
            }
            return _database.Execute("UPDATE IrqaBlock SET MetricsBlock = @p0 WHERE id = @p1", templateId, blockId) > 0;
        }
    }
}
