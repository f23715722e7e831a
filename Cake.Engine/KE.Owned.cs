using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class KE
    {
        /// <summary>
        /// A KE of the artifact that stands for another artifact (one of the artifact's owned elements).
        /// </summary>
        public KE(Artifact Artifact, Artifact ArtifactAsReference, byte ConceptOrder, int AbsolutePosition, int RelativePosition, int Weight, int InternalCode)
            : this(Artifact != null ? Artifact.Engine : null, InternalCode)
        {
            this.Concept_order = ConceptOrder;
            this.AbsolutePosition = AbsolutePosition;
            this.RelativePosition = RelativePosition;
            this.Weight = Weight;
            this.Artifact = Artifact;
            if (Artifact != null)
            {
                Artifact.KEs.Add(this);
            }
            this.ArtifactAsReference = ArtifactAsReference;
        }

        /// <summary>
        /// Deletes the KE: it leaves its artifact (and relationship) and stands for no artifact any more.
        /// </summary>
        public void Delete()
        {
            if (Artifact != null)
            {
                Artifact.KEs.Remove(this);
                if (Artifact.State != CAKEElementState.NEW)
                {
                    Artifact.State = CAKEElementState.Modified;
                }
            }
            if (RSHP != null)
            {
                RSHP.KEs.Remove(this);
            }
            ArtifactAsReference = null;
            State = CAKEElementState.Deleted;
        }
    }
}
