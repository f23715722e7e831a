/*
 * Counts the requirements of a list of blocks by saved quality level into a single UserInfo. For
 * each block it asks RequirementRepository for that block's saved qualities, indexes them by
 * internal code, then files every workproduct of the block under none, low, medium, high or not
 * available. The counts add up across blocks. The other out values are fixed: the level attribute
 * names come from IndividualMetricAssessmentBL, and cachedQuality echoes useCachedQuality.
 */
using Cake.Engine;
using Cake.Indexer;
using Quarinor.Dal;
using Quarinor.Face;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Quarinor.Bll
{
    public partial class IndividualMetricAssessmentRepository
    {
        private readonly RequirementRepository _requirements;

        internal IndividualMetricAssessmentRepository(RequirementRepository requirements)
        {
            _requirements = requirements;
        }

        /// <summary>
        /// Counts the requirements of the blocks by the quality level saved for them in the quality database: a requirement
        /// without saved quality counts as none, a saved quality without level (0) as not available.
        /// </summary>
        public bool GetCorrectnessStatisticsForBlocks(RequirementManagementSystem rms, ProcessState? processState, Indexer indexer, CAKERetrieval retrieval,
            bool authoringDependent, bool useCachedQuality, bool findQualityLevelQuantities, ref List<IBlock> blocks,
            out UsersInfo assessmentGroupUsers, out UserInfo statistics, out string assessmentClosure,
            out string lowQualityLevelAttribute, out string mediumQualityLevelAttribute, out string highQualityLevelAttribute, out string naQualityLevelAttribute,
            out bool cachedQuality)
        {
            statistics = new UserInfo();
            // The group holds statistics itself, so both outputs show the same counts.
            assessmentGroupUsers = new UsersInfo { statistics };
            assessmentClosure = null;
            lowQualityLevelAttribute = IndividualMetricAssessmentBL.LowQualityLevelAttribute;
            mediumQualityLevelAttribute = IndividualMetricAssessmentBL.MediumQualityLevelAttribute;
            highQualityLevelAttribute = IndividualMetricAssessmentBL.HighQualityLevelAttribute;
            naQualityLevelAttribute = IndividualMetricAssessmentBL.NaQualityLevelAttribute;
            cachedQuality = useCachedQuality;
            // Null or empty blocks skip the loop and return true with all counts zero.
            foreach (IBlock block in blocks ?? new List<IBlock>())
            {
                // processState is a value copy, so only the state given at the call counts:
                // Cancelled with at least one block returns false before anything is counted.
                if (processState == ProcessState.Cancelled)
                {
                    return false;
                }
                bool attributesOk = true, attributesChanged = false;
                int obtained = 0;
                HashSet<IBlock> blocksNotFound = null;
                StringBuilder workproductsNotFound = null;
                // Entries without an internal code are dropped. Grouping keeps the last entry per
                // code, so a repeated code cannot make ToDictionary throw.
                Dictionary<string, IRequirementQuality> saved = _requirements.GetQualityRequirementsFromBlockRequirements_CCCView(null, null, null, new List<IBlock> { block }, null,
                        ref attributesOk, ref attributesChanged, ref obtained, ref indexer, ref retrieval, false, null, null, ref blocksNotFound, ref workproductsNotFound, false)
                    .Where(q => q.WorkProductInternalCode != null)
                    .GroupBy(q => q.WorkProductInternalCode).ToDictionary(g => g.Key, g => g.Last());
                foreach (IWorkproductInformation workproduct in block.Workproducts)
                {
                    // A null code is looked up as the empty string because TryGetValue throws on a
                    // null key.
                    saved.TryGetValue(workproduct.WorkProductInternalCode ?? string.Empty, out IRequirementQuality quality);
                    // QualityId 2 counts as medium, and 0 or any value outside 1 to 3 as not
                    // available. No saved entry, or one with no QualityId, counts as none.
                    switch (quality?.QualityId)
                    {
                        case null:
                            statistics.NumNone++;
                            break;
                        case 1:
                            statistics.NumLow++;
                            break;
                        case 2:
                            statistics.NumMedium++;
                            break;
                        case 3:
                            statistics.NumHigh++;
                            break;
                        default:
                            statistics.NumNotAvailable++;
                            break;
                    }
                }
            }
            return true;
        }
    }
}
