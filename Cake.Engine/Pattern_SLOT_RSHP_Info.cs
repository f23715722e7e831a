using Cake.Engine.Enums;

namespace Cake.Engine
{
    /// <summary>
    /// One side of a relationship that a pattern generates: the slot that fills it, its role
    /// (verb, left, right, non existing), the RSHP it belongs to, and, when the slot is a
    /// sub-pattern, which element of the sub-pattern gives the side (SubPositionKindOfTheSLOT).
    /// </summary>
    public partial class Pattern_SLOT_RSHP_Info
    {
        public Pattern_SLOT_RSHP_Info()
        {
            RoleOfTheSLOT = PatternSLOTKind.Anything;
        }

        public Pattern_SLOT PatternSLOT { get; set; }

        public PatternSLOTKind RoleOfTheSLOT { get; set; }

        /// <summary>
        /// The number of the relationship (within the pattern) that this side belongs to.
        /// </summary>
        public int RSHP_OfTheSLOT { get; set; }

        public byte ConceptOrderOfTheSLOT { get; set; }

        public SemanticItem SemanticKindOfTheSLOT { get; set; }

        public SemanticItem SubSemanticKindOfTheSLOT { get; set; }

        public int SubSemanticKindOfTheSLOT_GroupId { get; set; }

        public bool RepetitiveRshpOfTheSLOT { get; set; }

        public bool GenerateCartesianProductForRepetitiveSLOT { get; set; }

        public RSHPSubPositionKind? SubPositionKindOfTheSLOT { get; set; }

        public Pattern_SLOT RSHP_Subpattern_Element_As_SLOT { get; set; }

        public PatternSLOTKind RSHP_Subpattern_Element_As_ROLE { get; set; }

        public SemanticItem RSHP_Subpattern_Element_As_Semantic { get; set; }

        public Term_Tag RSHP_Subpattern_Element_As_Term_Tag { get; set; }

        public int? RSHP_Subpattern_Element_As_ConceptOrder { get; set; }

        public int? RSHP_Subpattern_Element_As_PositionIn_Phrase { get; set; }

        /// <summary>
        /// The span of the valid slots stack that the side is searched in; set while generating.
        /// </summary>
        public int StartIndexInStack { get; set; }

        public int EndIndexInStack { get; set; }

        public bool IsLeftSide()
        {
            return RoleOfTheSLOT.IsLeft();
        }
    }
}
