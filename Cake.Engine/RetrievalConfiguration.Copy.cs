using System.Collections.Generic;
using System.Linq;
using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class RetrievalConfiguration
    {
        /// <summary>
        /// After a copy, the retrieval configurations copied into the engine name the relationship types they
        /// propagate along by the engine's codes (the source's codes replaced as the correspondence gives them).
        /// </summary>
        public static bool RebuildReferencesAfterCopy(CAKEEngine Engine, Dictionary<int, int> SemanticsCorrespondence, List<AI> CopiedConfigurations)
        {
            foreach (AI ai in CopiedConfigurations.Where(a => a.Type == ConfigurationType.Retrieval))
            {
                int code = 0;
                RetrievalConfiguration configuration = Load(Engine, ai.InternalCode, ref code);
                int copied;
                configuration.PropagableRSHPTypes = new HashSet<int>(configuration.PropagableRSHPTypes.Select(t => SemanticsCorrespondence.TryGetValue(t, out copied) ? copied : t));
                configuration.Save(Engine);
            }
            return true;
        }
    }
}
