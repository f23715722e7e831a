using Quarinor.Face;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Quarinor.Bll
{
    /// <summary>
    /// The saved qualities of a block's requirements, as last read when one of its requirements was made the current one.
    /// </summary>
    internal static class BlockRequirementQualities
    {
        private static readonly ConditionalWeakTable<IBlock, List<IRequirementQuality>> _qualities = new ConditionalWeakTable<IBlock, List<IRequirementQuality>>();

        internal static void Set(IBlock block, IEnumerable<IRequirementQuality> qualities)
        {
            _qualities.Remove(block);
            _qualities.Add(block, new List<IRequirementQuality>(qualities));
        }

        internal static List<IRequirementQuality> Get(IBlock block)
        {
            return _qualities.TryGetValue(block, out List<IRequirementQuality> qualities) ? qualities : null;
        }
    }
}
