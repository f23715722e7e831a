using System.Collections.Generic;

namespace KnowledgeManager.PL.Patterns.Wizard.GraphicToken
{
    /// <summary>
    /// A relationship as the wizard draws it: its verb side, its left and right sides, and the message to show
    /// when it was loaded with faults.
    /// </summary>
    public class Rshp_PatternSlotSetup
    {
        public Rshp_PatternSlotBitSetup VerbSide { get; set; }

        public List<Rshp_PatternSlotBitSetup> LeftSides { get; } = new List<Rshp_PatternSlotBitSetup>();

        public List<Rshp_PatternSlotBitSetup> RightSides { get; } = new List<Rshp_PatternSlotBitSetup>();

        public string LoadingErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// A relationship holds when its verb side has a term (a slot setup) or a semantic and at least one
        /// left or right side is set.
        /// </summary>
        public bool IsValid()
        {
            bool verbSet = VerbSide != null && VerbSide.RshpInfo != null
                && (VerbSide.SlotSetup != null || VerbSide.RshpInfo.SemanticKindOfTheSLOT != null);
            return verbSet && (LeftSides.Count > 0 || RightSides.Count > 0);
        }
    }
}
