using Cake.Engine.Enums;

namespace Cake.Engine
{
    public partial class Meta
    {
        /// <summary>
        /// A new metaproperty of the artifact, to be filled by its caller.
        /// </summary>
        public Meta(Artifact Artifact)
            : this(Artifact, true, Artifact != null && Artifact.Engine != null ? Artifact.Engine.NewElementCode() : 0)
        {
            State = CAKEElementState.NEW;
        }

        /// <summary>
        /// A new metaproperty (IsMetaProperty) or metadata (else) of the artifact, attribute and value as strings.
        /// </summary>
        public Meta(Artifact Artifact, bool IsMetaProperty, string Tag, string Value)
            : this(Artifact, IsMetaProperty, Tag, Value, CAKEOperation.NONE, null)
        {
        }

        /// <summary>
        /// A new metaproperty (IsMetaProperty) or metadata (else) of the artifact, attribute and value as strings, with
        /// the operation that relates them and the pattern it comes from.
        /// </summary>
        public Meta(Artifact Artifact, bool IsMetaProperty, string Tag, string Value, CAKEOperation OperationType, Pattern Pattern)
            : this(Artifact, IsMetaProperty, Tag, Value, OperationType)
        {
            this.Pattern = Pattern;
            if (!IsMetaProperty && Artifact != null)
            {
                Artifact.MetaDatas.Add(this);
            }
        }

        /// <summary>
        /// The attribute as a number (a term's or a word type's code, as a term transformation keeps its source term).
        /// </summary>
        public int TagAsInteger { get; set; }

        /// <summary>
        /// The connection (as its XML) of the engine the attribute's term comes from; empty for the artifact's own.
        /// </summary>
        public string Tag_Ontology { get; set; }

        /// <summary>
        /// What the metaproperty's group is (a term transformation's link, a complex metadata...).
        /// </summary>
        public MetadataType ComplexType { get; set; }
    }
}
