using System;
using Privara.Licensing;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private SemanticItem semanticsTraceabilityType;

        /// <summary>
        /// The root of the trace types: every traceability relationship type descends from it.
        /// </summary>
        public SemanticItem Semantics_TraceabilityType
        {
            get { return semanticsTraceabilityType ?? (semanticsTraceabilityType = AddSemanticItem("Traceability", null)); }
        }

        /// <summary>
        /// The feature manager the engine was opened with (the process's global one for an engine built in memory),
        /// for engines opened from this one.
        /// </summary>
        public object FeatureManagerObject()
        {
            return FeatureManager ?? Privara.Licensing.FeatureManager.Global;
        }

        /// <summary>
        /// Opens a second engine on the source engine's repository connection under the given feature manager (and
        /// so under the licence). False, with the error, when the licence refuses or the engine cannot be opened.
        /// </summary>
        public static bool ConnectEngineFromEngine(object owner, CAKEEngine sourceEngine, object featureManager,
            ref CAKEEngine engine, ref string error, bool loadElements, bool verbose)
        {
            try
            {
                engine = new CAKEEngine(loadElements, sourceEngine?.Connection, featureManager as FeatureManager);
                return true;
            }
            catch (Exception ex)
            {
                engine = null;
                error = ex.Message;
                return false;
            }
        }
    }
}
