using System;
using System.Collections.Generic;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        /// <summary>
        /// The blocks that still hold SQA metrics, which keep the engine from being reverted to a baseline. This
        /// engine keeps no SQA metrics on blocks, so there are none.
        /// </summary>
        public List<BlockCM> CM_CheckSqaMetricsBeforeRevert()
        {
            return new List<BlockCM>();
        }

        /// <summary>
        /// Reverts the engine to a baseline: its knowledge (terms and their relations, the domain's relationships,
        /// the patterns and the libraries it had imported) is emptied and taken again from the engine prepared from
        /// the baseline (CM_PrepareEngineFromBaselineId). Null, with the reason in ErrorMessage, when it fails.
        /// </summary>
        public CopyLibraryResult CM_RevertToBaseline(CAKEEngine BaselineEngine, ref string ErrorMessage)
        {
            if (BaselineEngine == null)
            {
                ErrorMessage = "There is no baseline engine.";
                return null;
            }
            try
            {
                EmptyDBAndCleanEngine();
                TakeKnowledgeFrom(BaselineEngine, 0);
                return new CopyLibraryResult { Success = true };
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return null;
            }
        }
    }
}
