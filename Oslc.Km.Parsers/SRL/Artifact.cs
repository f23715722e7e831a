using System.Collections.Generic;

namespace SRL
{
    /// <summary>
    /// A source's knowledge in the System Representation Language: its terms and relationships.
    /// </summary>
    public class Artifact
    {
        public Artifact(string name)
        {
            Name = name;
            Terms = new List<Term>();
            Relationships = new List<Relationship>();
        }

        public string Name { get; set; }

        public List<Term> Terms { get; private set; }

        public List<Relationship> Relationships { get; private set; }
    }
}
