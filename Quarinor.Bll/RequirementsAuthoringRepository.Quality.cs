using Cake.Engine;
using Cake.Indexer;
using Cake.Utilities;
using Core.Enums;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Quarinor.IndividualMetrics;
using Ralleno.NET.Processor.Requirements;
using System;
using System.Collections.Generic;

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

        /// <summary>
        /// The term groups the texts are measured with (else those made from the indexer) and the
        /// rule groups of the session.
        /// </summary>
        public TermGroups TermGroups { get; private set; }

        public RuleGroups RuleGroups { get; private set; }

        public void SetTermGroupsAndRuleGroups(TermGroups termGroups, RuleGroups ruleGroups)
        {
            TermGroups = termGroups;
            RuleGroups = ruleGroups;
        }

        /// <summary>
        /// Measures the current requirement's texts against a pattern (or group) of the engine or
        /// of the authoring, and saves them with their quality when asked to. Gives the user the
        /// quality is saved for, the authoring log, the date of the quality and its value.
        /// </summary>
        public bool SaveEditingRequirementQuality(Indexer indexer, CAKERetrieval retrieval, string headerText, string descriptionText,
            Pattern_Group patternGroup, Pattern pattern, bool save, string userName, out User user,
            CorrectnessProcessor correctnessProcessor, out int userId, AuthoringPatternGroup authoringPatternGroup, AuthoringPattern authoringPattern,
            out string userLogin, out string authoringLog, out DateTime qualityDate, out int qualityId,
            out string commonProperties, out double qualityValue)
        {
            user = String.IsNullOrEmpty(userName) ? indexer.Engine.ActiveUser : User.FromLogin(indexer.Engine, userName);
            userId = user?.InternalCode ?? 0;
            userLogin = user?.Login ?? userName;
            authoringLog = null;
            qualityDate = DateTime.MinValue;
            qualityId = 0;
            commonProperties = null;
            qualityValue = 0.0;
            if (!save || Workproduct == null || BlockRow == null || !HasBlockMetrics())
            {
                return false;
            }
            AuthoringPatternGroup group = authoringPatternGroup
                ?? (patternGroup != null ? new AuthoringPatternGroup(patternGroup.InternalCode, patternGroup.Name, 0) : null);
            AuthoringPattern chosen = authoringPattern ?? (pattern != null ? ToAuthoringPattern(pattern) : null);
            QualityAssessment quality = SaveCurrentRequirementQuality(indexer.Engine, TermGroups ?? GetTerms(indexer), headerText, descriptionText, group, chosen,
                correctnessProcessor, group?.Code, chosen?.Code, userLogin, out _, out qualityDate, out commonProperties, out authoringLog);

            qualityId = quality.GlobalQualityId;
            qualityValue = quality.GlobalValue;
            return true;
        }

        /// <summary>
        /// The saved quality of a work product of a block. The work product's text is new (created)
        /// or changed (modified), so it is saved first; in the current block with metrics it is
        /// measured again with the term groups given (else the session's) and saved with its quality.
        /// Null when the quality database doesn't hold the block.
        /// </summary>
        public IRequirementQuality BuildQualityRequirementFromIWorkproductInformation(ref Indexer indexer, ref CAKERetrieval retrieval,
            IWorkproductInformation workproduct, IBlock block, TermGroups termGroups, CorrectnessProcessor correctnessProcessor, State state)
        {
            bool current = block != null && ReferenceEquals(block, Block);
            IrqaBlock.IrqaBlockRow blockRow = current ? BlockRow : _manager.BlockRepository.GetBlockRowByIBlock(block);
            if (blockRow == null || workproduct == null)
            {
                return null;
            }
            IrqaRequisite.IrqaRequisiteRow row = _manager.RequirementRepository.EnsureRequirement(blockRow.id, workproduct);
            if (current && HasBlockMetrics())
            {
                QualityAssessment quality = Assess(indexer.Engine, termGroups ?? TermGroups ?? GetTerms(indexer), workproduct.Description, null, null,
                    correctnessProcessor ?? new CorrectnessProcessor(), out MatchingState matchingState, out List<PatternMatch> matches, out int followed);
                _manager.RequirementRepository.SaveQuality(row.id, workproduct.Header, workproduct.Description, quality, null, null, workproduct.Author, DateTime.Now);
                row = _manager.RequirementRepository.GetRequirement(blockRow.id, workproduct.WorkProductInternalCode);
            }
            return RequirementQuality.FromRow(row);
        }
    }
}
