/*
 * Records one occurrence of a term, with its concept order, positions and weight, and ties it to
 * either an artifact or a RSHP. Both public constructors run the private one, which stores the
 * term data and takes the engine from the term. Each then registers the new KE in its owner's KEs
 * list. A KE built for a RSHP also takes that RSHP's artifact, but it is added only to the RSHP's
 * list, not to the artifact's list.
 */
namespace Cake.Engine
{
    /// <summary>
    /// An occurrence of a term in an input, either alone in an artifact or as one side of a
    /// relationship (ConceptOrder 0 for the verb, 1 and 2 for the sides).
    /// </summary>
    public partial class KE : CAKEElement
    {
        public KE(Artifact Artifact, Term Term, byte ConceptOrder, int AbsolutePosition, int RelativePosition, int Weight, int InternalCode)
            : this(Term, ConceptOrder, AbsolutePosition, RelativePosition, Weight, InternalCode)
        {
            this.Artifact = Artifact;
            if (Artifact != null)
            {
                // Because registration happens in the constructor, every KE built with an artifact
                // is already in that artifact's list; constructing a second KE for the same
                // occurrence adds a second entry.
                Artifact.KEs.Add(this);
            }
        }

        public KE(RSHP RSHP, Term Term, byte ConceptOrder, int AbsolutePosition, int RelativePosition, int Weight, int InternalCode)
            : this(Term, ConceptOrder, AbsolutePosition, RelativePosition, Weight, InternalCode)
        {
            this.RSHP = RSHP;
            if (RSHP != null)
            {
                this.Artifact = RSHP.Artifact;
                RSHP.KEs.Add(this);
            }
        }

        private KE(Term Term, byte ConceptOrder, int AbsolutePosition, int RelativePosition, int Weight, int InternalCode)
            : base(Term != null ? Term.Engine : null, InternalCode)
        {
            this.Term = Term;
            this.Concept_order = ConceptOrder;
            this.AbsolutePosition = AbsolutePosition;
            this.RelativePosition = RelativePosition;
            this.Weight = Weight;
        }

        public Artifact Artifact { get; private set; }

        public RSHP RSHP { get; private set; }

        public Term Term { get; set; }

        public byte Concept_order { get; set; }

        public int AbsolutePosition { get; set; }

        public int RelativePosition { get; set; }

        public int Weight { get; set; }

        public Pattern_SLOT Pattern_SLOT { get; set; }

        public override string ToString()
        {
            // Formats the term with its own ToString and appends the order in brackets; for
            // example, concept order 2 ends the text with "(2)".
            return string.Format("{0} ({1})", Term, Concept_order);
        }
    }
}
