using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// The patterns of a word's root tag node and of its level's wildcard node taken together,
        /// since a wildcard slot takes a word of any tag; either node may be null. A pattern found on
        /// both is taken with the slot nodes and parents of both, and is a leaf or optional when it
        /// is so on either. Null when both nodes are null.
        /// </summary>
        public static Dictionary<int, PatternPathsStruct> PatternsTogether(TermTagNode termTagNode, TermTagNode wildcardNode)
        {
            if (termTagNode == null || wildcardNode == null)
            {
                return (termTagNode ?? wildcardNode)?.Patterns3Dec;
            }

            var patterns = new Dictionary<int, PatternPathsStruct>(termTagNode.Patterns3Dec);
            foreach (var pattern in wildcardNode.Patterns3Dec)
            {
                if (patterns.TryGetValue(pattern.Key, out PatternPathsStruct termTagPaths))
                {
                    var bothPaths = new PatternPathsStruct(termTagPaths.IsOptional || pattern.Value.IsOptional, termTagPaths.IsLeafNode || pattern.Value.IsLeafNode, new HashSet<TermTagNode>(termTagPaths.Paths.Concat(pattern.Value.Paths)));
                    foreach (var slotNode in termTagPaths.SlotNodes.Concat(pattern.Value.SlotNodes))
                    {
                        bothPaths.SlotNodes[slotNode.Key] = slotNode.Value;
                    }
                    patterns[pattern.Key] = bothPaths;
                }
                else
                {
                    patterns.Add(pattern.Key, pattern.Value);
                }
            }
            return patterns;
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}", Level, Description);
        }
    }
}
