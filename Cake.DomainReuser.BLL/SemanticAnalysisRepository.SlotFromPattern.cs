// Cake.DomainReuser.BLL: the slot setups the syntax-analysis screens build from patterns (017's slot-link window
// opens a pattern's slots as a tree).
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class SemanticAnalysisRepository
    {
        /// <summary>
        /// The setup of a slot restricted by the whole pattern (the root of the pattern's slot tree), with the
        /// pattern's example as its text; not taken from a pattern slot.
        /// </summary>
        public static SlotRestrictionSetup CreateNewSlotRestrictionSetupFromPattern(Pattern pattern, string example)
        {
            return new SlotRestrictionSetup { Pattern = pattern, Text = example };
        }
    }
}
