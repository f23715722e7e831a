using Cake.Engine;
using Cake.Indexer.PatternsTree;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// A pattern that the indexer found in a sentence, with the tokens it covers as children.
    /// </summary>
    public class AppliedPattern : SyntaxAnalysisComposite
    {
        public AppliedPattern(Pattern pattern)
        {
            Pattern = pattern;
            thePatternApplied = this;
        }

        /// <summary>
        /// The indexer's occurrence of a pattern: its pattern, and the tokens from its start to its end.
        /// </summary>
        public AppliedPattern(RestrictionInfo occurrence)
            : this(occurrence.PatternFulfilled)
        {
            for (int i = occurrence.StartIndex; i <= occurrence.EndIndex; i++)
            {
                Children.Add(new SyntaxInputInfo(occurrence.InputPhrase[i]));
            }
        }

        public Pattern Pattern { get; private set; }

        public override string FormattedSemanticAnalysis
        {
            get { return (Pattern != null ? Pattern.DescriptionFormat : string.Empty) + " [" + base.FormattedSemanticAnalysis + "]"; }
        }
    }
}
