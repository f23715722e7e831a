using System.Collections.Generic;

namespace SRL
{
    /// <summary>
    /// A source's knowledge in the System Representation Language: its terms and relationships.
    /// </summary>
    public partial class Artifact
    {
        /// <summary>
        /// The type of the artifact that stands for a whole source.
        /// </summary>
        public const string DocumentType = "Document";

        public Artifact(string name)
        {
            Name = name;
            Terms = new List<Term>();
            Relationships = new List<Relationship>();
        }

        public string Name { get; set; }

        /// <summary>
        /// The artifact type the source gives it (null when it gives none).
        /// </summary>
        public string Type { get; set; }

        public List<Term> Terms { get; private set; }

        public List<Relationship> Relationships { get; private set; }
    }
}
