using Cake.Engine;
using Core.Enums;
using Quarinor.Dal;
using Quarinor.Face;

namespace Quarinor.Bll
{
    public partial class RequirementsAuthoringRepository
    {
        /// <summary>
        /// Row ID of the current project's database, once a project is set.
        /// </summary>
        public int? CurrentDatabaseId
        {
            get
            {
                return CurrentProjectId.HasValue ? _manager.ProjectRepository.GetProjectByID(CurrentProjectId.Value)?.IrqaDataBase : null;
            }
        }

        public bool InitProject(RQSApp app, IProject project, bool readOnly)
        {
            return InitProject(app, project, readOnly, false);
        }

        public bool SetDefaultMetricsForBlock(CAKEEngine engine, int metricsTemplateId, string metricsTemplateName)
        {
            return SetDefaultMetricsForBlock(engine, metricsTemplateId, metricsTemplateName, false);
        }

        /// <summary>
        /// Whether the block with the given row ID has metrics: those of its metric template, or
        /// its own when it is a template itself.
        /// </summary>
        public bool HasBlockMetrics(int blockRowId)
        {
            IrqaBlock.IrqaBlockRow row = _manager.BlockRepository.GetBlockById(blockRowId);
            if (row == null)
            {
                return false;
            }
            int? template = !row.IsMetricsBlockNull() ? row.MetricsBlock : row.DefaultForMetrics ? row.id : (int?)null;
            if (!template.HasValue)
            {
                return false;
            }
            QualityCache cache = _manager.ProjectQualityCache ?? _manager.QualityCacheRepository.GetQualityCache(null, false);
            return cache.GetMetricsOfTemplate(template).Count > 0;
        }
    }
}
