using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Patterns.Wizard.GraphicToken
{
    /// <summary>
    /// One side of a relationship the wizard draws: the slot setup it rests on, its place in the relationship
    /// (role, relationship index, concept order, semantics) and the tokens it was dragged from (when known).
    /// </summary>
    public class Rshp_PatternSlotBitSetup
    {
        public Rshp_PatternSlotBitSetup(SlotSetup slotSetup, Pattern_SLOT_RSHP_Info rshpInfo, GraphicTokens graphicTokens)
        {
            SlotSetup = slotSetup;
            RshpInfo = rshpInfo;
            GraphicTokens = graphicTokens;
        }

        public SlotSetup SlotSetup { get; set; }

        public Pattern_SLOT_RSHP_Info RshpInfo { get; set; }

        public GraphicTokens GraphicTokens { get; set; }
    }
}
