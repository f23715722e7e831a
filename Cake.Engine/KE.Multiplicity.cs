using System.Linq;

namespace Cake.Engine
{
    public partial class KE
    {
        /// <summary>
        /// The element's minimum multiplicity (its relationship's first value, as the thesaurus relates it).
        /// </summary>
        public double Value1
        {
            get { return MinimumMultiplicity; }
        }

        /// <summary>
        /// The element's maximum multiplicity (its relationship's second value).
        /// </summary>
        public double Value2
        {
            get { return MaximumMultiplicity; }
        }

        /// <summary>
        /// Whether the element's term stands above itself in its relationship's tree (a cycle), where walking up
        /// from it never ends.
        /// </summary>
        public bool IsLoopingKe
        {
            get { return RSHP != null && Engine.SCM_GetAscendantsForTermAndRelationshipType(Term, RSHP.Kind).Any(ke => ke.Term == Term); }
        }
    }

    public partial class RSHP
    {
        /// <summary>
        /// The relationship's elements on that side (1 the source, 2 the destination).
        /// </summary>
        public System.Collections.Generic.List<KE> get_KEsForConceptOrder(byte ConceptOrder)
        {
            return KEs.Where(ke => ke.Concept_order == ConceptOrder).ToList();
        }
    }
}
