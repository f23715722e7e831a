using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Meta
    {
        /// <summary>
        /// A new metaproperty of the artifact: attribute and value as strings, with the operation that relates them.
        /// </summary>
        public Meta(Artifact Artifact, bool AddToArtifact, string Tag, string Value, CAKEOperation OperationType)
            : this(Artifact, AddToArtifact, Artifact != null && Artifact.Engine != null ? Artifact.Engine.NewElementCode() : 0)
        {
            TagAsString = Tag;
            ValueAsString = Value;
            this.OperationType = OperationType;
            State = CAKEElementState.NEW;
        }

        /// <summary>
        /// The value, as a term when it is one, else as its string; null when it has none.
        /// </summary>
        public object Value
        {
            get { return (object)ValueAsTerm ?? ValueAsString; }
        }

        /// <summary>
        /// Deletes the metaproperty: it leaves its artifact, which is marked modified.
        /// </summary>
        public void Delete()
        {
            if (Artifact != null)
            {
                Artifact.MetaProperties.Remove(this);
                if (Artifact.State != CAKEElementState.NEW)
                {
                    Artifact.State = CAKEElementState.Modified;
                }
            }
            State = CAKEElementState.Deleted;
        }
    }
}
