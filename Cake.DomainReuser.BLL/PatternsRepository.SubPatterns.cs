using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class PatternsRepository
    {
        /// <summary>
        /// The rules the pattern's slots are restricted to (its sub-rules), each once, in slot order; empty without
        /// a pattern.
        /// </summary>
        public List<Pattern> GetStandardSubPatternsFromPatternForDataGridView(Pattern pattern)
        {
            List<Pattern> subPatterns = new List<Pattern>();
            if (pattern == null)
            {
                return subPatterns;
            }
            foreach (Pattern_SLOT slot in pattern.Pattern_SLOTs)
            {
                if (slot.PatternRestriction != null && !subPatterns.Contains(slot.PatternRestriction))
                {
                    subPatterns.Add(slot.PatternRestriction);
                }
            }
            return subPatterns;
        }
    }
}
