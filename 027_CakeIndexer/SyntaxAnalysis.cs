using System.Collections.Generic;
using System.Linq;
using Cake.Indexer.PatternsTree;

namespace Cake.Indexer
{
    /// <summary>
    /// The syntax analysis of one indexed sentence: its tokens and the patterns found in it, each with the
    /// span of tokens it covers.
    /// </summary>
    public class SyntaxAnalysis
    {
        public SyntaxAnalysis(List<InputInfo> Tokens, IEnumerable<RestrictionInfo> AppliedPatterns)
        {
            this.Tokens = Tokens ?? new List<InputInfo>();
            this.AppliedPatterns = AppliedPatterns.OrderBy(pattern => pattern.StartIndex)
                .ThenByDescending(pattern => pattern.EndIndex).ToList();
        }

        /// <summary>
        /// The sentence's tokens in their order.
        /// </summary>
        public List<InputInfo> Tokens { get; private set; }

        /// <summary>
        /// The patterns found, by their first token (the longest first when two start together).
        /// </summary>
        public List<RestrictionInfo> AppliedPatterns { get; private set; }

        /// <summary>
        /// The sentence as it was written.
        /// </summary>
        public string Text
        {
            get { return string.Join(" ", Tokens.Select(token => token.OriginalInputText).ToArray()); }
        }
    }
}
