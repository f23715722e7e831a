using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Formalization
    {
        /// <summary>
        /// What the formalization writes.
        /// </summary>
        public FormalizationType Type { get; set; }

        /// <summary>
        /// For a relationship: the side it writes (left, verb, right), the relationship type it gives, and the rule's
        /// slot it takes the side from (whose term or semantic restriction may fix the type instead).
        /// </summary>
        public PatternSLOTKind RSHP_Side_Role { get; set; }

        public SemanticItem RSHP_Semantic_Kind { get; set; }

        public Pattern_SLOT RSHP_SLOT { get; set; }
    }
}
