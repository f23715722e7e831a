using Cake.Engine;

namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// One application of a tokenization rule while a text was split: the rule and the text it matched.
    /// </summary>
    public class TokenizationResultsInfo
    {
        public TokenizationResultsInfo(Abc Rule, string MatchedText)
        {
            this.Rule = Rule;
            this.MatchedText = MatchedText;
        }

        public Abc Rule { get; private set; }

        public string MatchedText { get; private set; }
    }
}
