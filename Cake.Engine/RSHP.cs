/*
 * Holds one relationship of an artifact: its kind and sub-kind, verb flags for negation,
 * condition, tense and passive voice, a question byte and rank, the pattern that produced it, and
 * its KE list. The constructor takes the engine from the artifact and can register the
 * relationship in the artifact's RSHPs list. Remove takes it out of that list and marks it
 * REMOVED, so these two decide whether the artifact still lists it.
 */
using System.Collections.Generic;

namespace Cake.Engine
{
    /// <summary>
    /// A relationship found in an input: its kind (a semantic item), its verb flags and its KEs
    /// (concept order 0 is the verb, 1 and 2 the sides).
    /// </summary>
    public partial class RSHP : CAKEElement
    {
        /// <summary>
        /// A null Artifact gives the base a null engine, and nothing is registered. With
        /// AddToArtifact false the relationship stays detached, and the caller must add it to the
        /// artifact if that is wanted. KEs always starts as a new empty list.
        /// </summary>
        public RSHP(Artifact Artifact, bool AddToArtifact, SemanticItem Kind, SemanticItem SubKind, int SubKindGroupId, bool Negative, bool Conditional, int Perfect_Tense, bool Inferred, bool Power, bool Perfect, bool Pasive, byte Question, byte Rank, int InternalCode)
            : base(Artifact != null ? Artifact.Engine : null, InternalCode)
        {
            this.Artifact = Artifact;
            this.Kind = Kind;
            this.SubKind = SubKind;
            this.SubKindGroupId = SubKindGroupId;
            this.Negative = Negative;
            this.Conditional = Conditional;
            this.Perfect_Tense = Perfect_Tense;
            this.Inferred = Inferred;
            this.Power = Power;
            this.Perfect = Perfect;
            this.Pasive = Pasive;
            this.Question = Question;
            this.Rank = Rank;
            this.KEs = new List<KE>();
            if (AddToArtifact && Artifact != null)
            {
                Artifact.RSHPs.Add(this);
            }
        }

        /// <summary>
        /// The private setter fixes the owning artifact at construction. Remove relies on this
        /// being the artifact whose list holds the relationship.
        /// </summary>
        public Artifact Artifact { get; private set; }

        public SemanticItem Kind { get; set; }

        public SemanticItem SubKind { get; set; }

        public int SubKindGroupId { get; set; }

        public bool Negative { get; set; }

        public bool Conditional { get; set; }

        public int Perfect_Tense { get; set; }

        public bool Inferred { get; set; }

        public bool Power { get; set; }

        public bool Perfect { get; set; }

        public bool Pasive { get; set; }

        public byte Question { get; set; }

        public byte Rank { get; set; }

        public Pattern PatternThatProducesThisRSHP { get; set; }

        public List<KE> KEs { get; private set; }

        /// <summary>
        /// Takes the relationship out of its artifact.
        /// </summary>
        public void Remove()
        {
            if (Artifact != null)
            {
                Artifact.RSHPs.Remove(this);
            }
            // State is set even when there is no artifact, so a detached relationship can still be
            // marked as removed.
            State = Enums.CAKEElementState.REMOVED;
        }
    }
}
