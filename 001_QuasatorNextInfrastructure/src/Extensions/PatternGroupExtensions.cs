using Cake.Engine;
using Quarinor.Face.Authoring;

namespace Quasator.Next.Infrastructure.Extensions
{
    public static class PatternGroupExtensions
    {
        /// <summary>
        /// Returns null for a null group. The group keeps its code and name; a module's group has no order of its own.
        /// </summary>
        public static AuthoringPatternGroup ToAuthoringPatternGroup(this Pattern_Group patternGroup)
        {
            return patternGroup == null ? null : new AuthoringPatternGroup(patternGroup.InternalCode, patternGroup.Name, 0);
        }
    }
}
