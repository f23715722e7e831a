using System.Linq;

namespace Cake.Engine
{
    public partial class KE
    {
        /// <summary>
        /// The element's node is the one selected in a thesaurus tree.
        /// </summary>
        public bool IsKESelected { get; set; }

        /// <summary>
        /// The element of the same term where it stands as the destination (concept order 2) of a relationship of
        /// this element's type; this element when there is none.
        /// </summary>
        public KE GetKEWithTermInConceptOrder()
        {
            SemanticItem kind = RSHP != null ? RSHP.Kind : null;
            if (Term == null)
            {
                return this;
            }
            return Term.MyKEsInSCM().FirstOrDefault(ke => ke.Concept_order == 2 && ke.RSHP != null && ke.RSHP.Kind == kind) ?? this;
        }
    }
}
