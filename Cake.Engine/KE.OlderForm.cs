using System.Linq;

namespace Cake.Engine
{
    public partial class KE
    {
        /// <summary>
        /// An occurrence in a relationship in the older form: its position and its weight as a real (kept whole); the
        /// relevance that form also gives is not kept.
        /// </summary>
        public KE(RSHP RSHP, Term Term, byte ConceptOrder, int Position, double Weight, double Relevance, int InternalCode)
            : this(RSHP, Term, ConceptOrder, Position, 0, (int)Weight, InternalCode)
        {
        }

        /// <summary>
        /// The occurrence's position (its absolute position).
        /// </summary>
        public int Position
        {
            get { return AbsolutePosition; }
            set { AbsolutePosition = value; }
        }
    }

    public partial class RSHP
    {
        /// <summary>
        /// A relationship in the older form, added to the artifact: no subkind group, not inferred; domain says whether
        /// it is one of the domain's relationships.
        /// </summary>
        public RSHP(Artifact Artifact, SemanticItem Kind, SemanticItem SubKind, bool Negative, bool Conditional, int Perfect_Tense, bool Domain,
            bool Power, bool Perfect, bool Pasive, byte Question, byte Rank, int InternalCode)
            : this(Artifact, true, Kind, SubKind, 0, Negative, Conditional, Perfect_Tense, false, Power, Perfect, Pasive, Question, Rank, InternalCode)
        {
            this.Domain = Domain;
        }

        /// <summary>
        /// The relationship is one of the domain's.
        /// </summary>
        public bool Domain { get; set; }

        /// <summary>
        /// The occurrences of the relationship's two sides (concept orders 1 and 2); null for a side it lacks.
        /// </summary>
        public void GetLeftAndRightKEs(ref KE left, ref KE right)
        {
            left = KEs.FirstOrDefault(ke => ke.Concept_order == 1);
            right = KEs.FirstOrDefault(ke => ke.Concept_order == 2);
        }
    }
}
