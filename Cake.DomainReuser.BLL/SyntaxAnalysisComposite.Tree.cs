using System.Collections.Generic;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;

namespace Cake.DomainReuser.BLL
{
    public partial class SyntaxAnalysisComposite
    {
        /// <summary>
        /// What the node is, as the tree's image converter reads it: 1 a pattern, 2 a token, 0 a group.
        /// </summary>
        public int ItemType
        {
            get { return thePatternApplied != null ? 1 : theToken != null ? 2 : 0; }
        }

        /// <summary>
        /// The node's text in the tree: a pattern's description, a token's text; empty for a group.
        /// </summary>
        public string Text
        {
            get
            {
                if (thePatternApplied != null)
                {
                    return thePatternApplied.Pattern != null ? thePatternApplied.Pattern.DescriptionFormat : string.Empty;
                }
                return theToken != null ? theToken.GetText() : string.Empty;
            }
        }

        /// <summary>
        /// The tree of a sentence's syntax analysis: a group holding, in the sentence's order, each pattern found
        /// (with the patterns found inside it and its tokens) and the tokens no pattern covers. Null without an
        /// analysis.
        /// </summary>
        public static SyntaxAnalysisComposite CreateSyntaxAnalysisCompositeFromSyntaxAnalysis(SyntaxAnalysis syntaxAnalysis)
        {
            if (syntaxAnalysis == null)
            {
                return null;
            }
            SyntaxAnalysisComposite root = new SyntaxAnalysisComposite();
            int index = 0;
            AddNodes(root, syntaxAnalysis, syntaxAnalysis.AppliedPatterns, ref index, syntaxAnalysis.Tokens.Count - 1);
            return root;
        }

        /// <summary>
        /// Adds to the node the tokens from the index up to the last one, each pattern that starts at a token
        /// standing for the tokens it covers (and the patterns inside them).
        /// </summary>
        private static void AddNodes(SyntaxAnalysisComposite node, SyntaxAnalysis syntaxAnalysis, List<RestrictionInfo> patterns, ref int index, int last)
        {
            while (index <= last)
            {
                int start = index;
                RestrictionInfo pattern = patterns.Find(p => p.StartIndex == start && p.EndIndex >= start && p.EndIndex <= last);
                if (pattern != null)
                {
                    AppliedPattern appliedPattern = new AppliedPattern(pattern.PatternFulfilled);
                    List<RestrictionInfo> inner = patterns.FindAll(p => p != pattern && p.StartIndex >= pattern.StartIndex && p.EndIndex <= pattern.EndIndex
                        && (p.StartIndex > pattern.StartIndex || p.EndIndex < pattern.EndIndex));
                    AddNodes(appliedPattern, syntaxAnalysis, inner, ref index, pattern.EndIndex);
                    node.Children.Add(appliedPattern);
                }
                else
                {
                    node.Children.Add(new SyntaxInputInfo(syntaxAnalysis.Tokens[index]));
                    index++;
                }
            }
        }
    }
}
