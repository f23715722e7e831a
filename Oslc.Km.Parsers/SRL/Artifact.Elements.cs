using System;
using System.Collections.Generic;
using System.Linq;

namespace SRL
{
    /// <summary>
    /// The type a source gives an artifact.
    /// </summary>
    public class ArtifactType
    {
        public ArtifactType(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// A property a source gives an artifact: its name and value.
    /// </summary>
    public class MetaProperty
    {
        public MetaProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }

    public partial class Artifact
    {
        public List<MetaProperty> MetaProperties { get; } = new List<MetaProperty>();

        /// <summary>
        /// The artifacts the source holds within this one.
        /// </summary>
        public List<Artifact> OwnedArtifacts { get; } = new List<Artifact>();

        public void SetArtifactType(ArtifactType artifactType)
        {
            Type = artifactType != null ? artifactType.Name : null;
        }

        public List<MetaProperty> GetMetaPropertiesAsList()
        {
            return MetaProperties;
        }

        public List<Artifact> GetOwnedArtifactsAsList()
        {
            return OwnedArtifacts;
        }

        /// <summary>
        /// An element the source names within this artifact: an owned artifact of its type holding its term, the
        /// term also listed here with the type as its cluster.
        /// </summary>
        public Artifact AddElement(string name, string type)
        {
            Artifact element = new Artifact(name) { Type = type };
            element.Terms.Add(new Term(name, type));
            OwnedArtifacts.Add(element);
            Terms.Add(new Term(name, type));
            return element;
        }

        /// <summary>
        /// The term the artifact stands for: the one of its name, else its first term (null when it has none).
        /// </summary>
        public Term GetTerm()
        {
            return Terms.FirstOrDefault(term => string.Equals(term.Name, Name, StringComparison.Ordinal)) ?? Terms.FirstOrDefault();
        }
    }

    public partial class Term
    {
        /// <summary>
        /// The identifier of the term in the engine it comes from (null when the source gives none).
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Whether a quality checker has revised the term.
        /// </summary>
        public bool Revised { get; set; }

        public string GetIdentifier()
        {
            return Identifier;
        }
    }
}
