using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cake.Engine;
using Cake.Indexer;
using Quarinor.Bll;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.IndividualMetrics;
using Ralleno.NET.Processor.Requirements;

namespace Quarinor.Synchronizer
{
    /// <summary>
    /// Measures and stores the quality of every requirement of some blocks of a project.
    /// </summary>
    public class QualityWorkingProcess
    {
        /// <summary>
        /// For each block row, the block of the project with that code: each of its requirements
        /// is made the current one and measured with the block's metrics, and (saveQuality) its
        /// quality is stored, replacing what was stored (so the delete choices change nothing). The
        /// time goes to correctnessSw; completenessAndConsistencySw runs only when more than
        /// correctness is asked for. False when a block or requirement could not be measured.
        /// </summary>
        public bool SynchronizingProcess(
            RequirementManagementSystem rms
            , List<IrqaBlock.IrqaBlockRow> rows
            , Stopwatch correctnessSw
            , Stopwatch completenessAndConsistencySw
            , QualityCache qualityCache
            , bool deleteExistingQualityLevels, IrqaProject.IrqaProjectRow mainRow, IDatabase database, IProject project, DataBaseManager dataBaseManager
            , Indexer indexer, string logfileWorkingProcess, CAKERetrieval retrieval, TermGroups termGroups
            , RuleGroups ruleGroups
            , Uri customSpellCheckerDictionary
            , DeleteQualityLevelBatchProcess deleteQualityLevelBatchProcess, bool onlyCorrectness, bool verbose, bool saveQuality)
        {
            if (rows == null || project == null || dataBaseManager == null || qualityCache == null)
            {
                return false;
            }

            RequirementsAuthoringRepository authoring = dataBaseManager.RequirementsAuthoringRepository;
            CAKEEngine engine = ruleGroups?.Engine;
            CorrectnessProcessor correctnessProcessor = new CorrectnessProcessor();
            bool result = true;

            correctnessSw?.Start();
            foreach (IrqaBlock.IrqaBlockRow row in rows)
            {
                IBlock block = project.Blocks?.FirstOrDefault(b => b.Code == row.Code);
                if (block == null)
                {
                    result = false;
                    continue;
                }

                foreach (IWorkproductInformation workproduct in block.Workproducts.ToList())
                {
                    if (!authoring.InitRequirement(engine, workproduct, null, true))
                    {
                        result = false;
                        continue;
                    }
                    if (!saveQuality)
                    {
                        continue;
                    }

                    int qualityId = 0;
                    string commonProperties = string.Empty;
                    string xml = string.Empty;
                    DateTime qualityDate = DateTime.MinValue;
                    int workproductId = 0;
                    string authoringLog = string.Empty;
                    double qualityValue = 0.0;
                    result &= authoring.SaveEditingRequirementQuality(indexer, engine, retrieval, workproduct.Header, workproduct.Description,
                        -1, -1, true, correctnessProcessor, ref qualityId, ref commonProperties, ref xml, ref qualityDate, ref workproductId,
                        ref authoringLog, ref qualityValue, dataBaseManager.DBUser, verbose);
                }
            }
            correctnessSw?.Stop();

            if (!onlyCorrectness)
            {
                completenessAndConsistencySw?.Start();
                completenessAndConsistencySw?.Stop();
            }

            return result;
        }
    }
}
