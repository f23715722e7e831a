using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// A pattern in the tree: its slots as a graph. The slots are taken in Weight order; slots of
    /// one OR group (same non-zero ComplexOr, one after the other) are alternatives of one step.
    /// Each slot is followed by the slots of the next step, and also of the steps after an
    /// optional one; a repetitive slot may follow itself.
    /// </summary>
    public class PatternNode
    {
        public PatternNode(Pattern Pattern)
        {
            this.Pattern = Pattern;
            this.FirstSLOTs = new HashSet<SLOTNode>();
            this.AllSLOTNodes = new List<SLOTNode>();
            this.Steps = new List<List<SLOTNode>>();
            Build();
        }

        public Pattern Pattern { get; private set; }

        public HashSet<SLOTNode> FirstSLOTs { get; private set; }

        public List<SLOTNode> AllSLOTNodes { get; private set; }

        /// <summary>
        /// The slots grouped by step (each OR group is one step).
        /// </summary>
        public List<List<SLOTNode>> Steps { get; private set; }

        /// <summary>
        /// The pattern is fulfilled once a matched slot reaches this position: the first position
        /// of the last step that is not optional (0 when every step is optional).
        /// </summary>
        public int SLOTPositionThatMakesValidThePattern { get; private set; }

        private static bool IsOptionalStep(List<SLOTNode> step)
        {
            return step.Any(n => n.Pattern_SLOT.IsOptional);
        }

        private void Build()
        {
            List<Pattern_SLOT> ordered = Pattern.Pattern_SLOTs
                .Where(s => s.State != CAKEElementState.Deleted)
                .OrderBy(s => s.Weight).ThenBy(s => s.Position).ToList();

            List<SLOTNode> current = null;
            int currentOr = 0;
            foreach (Pattern_SLOT slot in ordered)
            {
                SLOTNode node = new SLOTNode(slot, this);
                AllSLOTNodes.Add(node);
                if (current == null || slot.ComplexOr == 0 || slot.ComplexOr != currentOr)
                {
                    current = new List<SLOTNode>();
                    Steps.Add(current);
                }
                current.Add(node);
                currentOr = slot.ComplexOr;
            }

            for (int i = 0; i < Steps.Count; i++)
            {
                foreach (SLOTNode node in Steps[i])
                {
                    if (node.Pattern_SLOT.Repetitive != SubPatternRepetitiveType.NO)
                    {
                        node.NextNodes.Add(node);
                    }
                    for (int j = i + 1; j < Steps.Count; j++)
                    {
                        node.NextNodes.UnionWith(Steps[j]);
                        if (!IsOptionalStep(Steps[j]))
                        {
                            break;
                        }
                    }
                }
            }

            for (int j = 0; j < Steps.Count; j++)
            {
                FirstSLOTs.UnionWith(Steps[j]);
                if (!IsOptionalStep(Steps[j]))
                {
                    break;
                }
            }

            SLOTPositionThatMakesValidThePattern = 0;
            for (int i = Steps.Count - 1; i >= 0; i--)
            {
                if (!IsOptionalStep(Steps[i]))
                {
                    SLOTPositionThatMakesValidThePattern = Steps[i].Min(n => n.Pattern_SLOT.Position);
                    break;
                }
            }
        }

        /// <summary>
        /// The fewest tokens a phrase needs to fulfil the pattern: one per compulsory step, or the
        /// minimum of the sub-pattern for a sub-pattern slot.
        /// </summary>
        public int MinNumberOfRequiredSLOTS_NEW(Dictionary<int, PatternNode> Patterns)
        {
            return MinNumberOfRequiredSLOTS(Patterns, 0);
        }

        private int MinNumberOfRequiredSLOTS(Dictionary<int, PatternNode> Patterns, int depth)
        {
            int result = 0;
            if (depth >= PatternsTree.cMaxAcceptedLevelsOfSubPatterns)
            {
                return result;
            }
            foreach (List<SLOTNode> step in Steps)
            {
                if (IsOptionalStep(step))
                {
                    continue;
                }
                int min = int.MaxValue;
                foreach (SLOTNode node in step)
                {
                    int value = 1;
                    PatternNode subPattern;
                    if (node.Pattern_SLOT.PatternRestriction != null && Patterns != null
                        && Patterns.TryGetValue(node.Pattern_SLOT.PatternRestriction.InternalCode, out subPattern) && subPattern != null)
                    {
                        value = subPattern.MinNumberOfRequiredSLOTS(Patterns, depth + 1);
                    }
                    min = System.Math.Min(min, value);
                }
                result += min == int.MaxValue ? 0 : min;
            }
            return result;
        }

        /// <summary>
        /// The depth of sub-patterns under this pattern (1 for a pattern without sub-patterns),
        /// counted up to cMaxAcceptedLevelsOfSubPatterns. trace gets the codes of the deepest chain.
        /// </summary>
        public int AntiLoopControl(Dictionary<int, PatternNode> Patterns, ref List<int> trace)
        {
            List<int> deepest = new List<int>();
            int depth = Depth(Patterns, new List<int>(), ref deepest);
            trace = deepest;
            return depth;
        }

        private int Depth(Dictionary<int, PatternNode> Patterns, List<int> path, ref List<int> deepest)
        {
            path.Add(Pattern.InternalCode);
            if (path.Count > deepest.Count)
            {
                deepest = path.ToList();
            }
            int result = path.Count;
            if (path.Count < PatternsTree.cMaxAcceptedLevelsOfSubPatterns)
            {
                foreach (SLOTNode node in AllSLOTNodes)
                {
                    PatternNode subPattern;
                    if (node.Pattern_SLOT.PatternRestriction != null
                        && Patterns.TryGetValue(node.Pattern_SLOT.PatternRestriction.InternalCode, out subPattern) && subPattern != null)
                    {
                        result = System.Math.Max(result, subPattern.Depth(Patterns, path, ref deepest));
                    }
                }
            }
            path.RemoveAt(path.Count - 1);
            return result;
        }

        public override string ToString()
        {
            return Pattern != null ? Pattern.Description : base.ToString();
        }
    }
}
