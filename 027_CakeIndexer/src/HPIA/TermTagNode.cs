using System.Collections.Generic;

namespace Cake.Indexer.HPIA
{
    /// <summary>
    /// A node of the HPIA tree: the root word type expected at one word position (Level), with the
    /// paths of every pattern that passes through it, keyed by pattern code.
    /// </summary>
    public class TermTagNode
    {
        public TermTagNode(int Level, int NumberOfRootTermTags, int TermTagId, string Description)
        {
            this.Level = Level;
            this.NumberOfRootTermTags = NumberOfRootTermTags;
            this.TermTagId = TermTagId;
            this.Description = Description;
            this.Patterns3Dec = new Dictionary<int, PatternPathsStruct>();
        }

        public int Level { get; private set; }

        public int NumberOfRootTermTags { get; private set; }

        public int TermTagId { get; private set; }

        public string Description { get; private set; }

        public Dictionary<int, PatternPathsStruct> Patterns3Dec { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}:{1}", Level, Description);
        }
    }
}
