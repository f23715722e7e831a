using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Indexer.PatternsTree;

namespace Cake.Indexer
{
    public partial class Indexer
    {
        /// <summary>
        /// Builds the patterns tree with the patterns of the group; false (tree unchanged) when the group is
        /// missing or holds no pattern.
        /// </summary>
        public bool RefreshPatternsTree(Pattern_Group PatternGroup)
        {
            List<Pattern> patterns = PatternGroup?.Patterns().Keys.ToList();
            if (patterns == null || patterns.Count == 0)
            {
                return false;
            }
            RefreshPatternsTree(patterns);
            return true;
        }

        /// <summary>
        /// Indexes the text; the artifact is filled only when FillArtifact. The two last flags ask for work this
        /// indexer does not do (summaries, storing), so they are not read.
        /// </summary>
        public List<AuthoringInfo> IndexText(string Text, Artifact ArtifactToUse, bool FillArtifact, bool GenerateSummary, bool Store)
        {
            return IndexText(Text, FillArtifact ? ArtifactToUse : null);
        }
    }
}
