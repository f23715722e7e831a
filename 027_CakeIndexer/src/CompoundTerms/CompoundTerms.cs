using System.Collections.Generic;
using System.Text;
using Cake.Engine;
using Cake.Indexer.PatternsTree;

namespace Cake.Indexer.CompoundTerms
{
    /// <summary>
    /// Splits the terms of a Japanese vocabulary into the terms they are made of.
    /// </summary>
    public class CompoundTerms
    {
        /// <summary>
        /// A term that the Japanese tokenizer splits in more than one token is compound: it gets
        /// the list of its splits (here the one split the tokenizer gives). The other terms are
        /// not compound. The log tells how many of each were found.
        /// </summary>
        public static void GetAllCompounedTerms(CAKEEngine Engine, TokenizerJP_v2 Tokenizer, Indexer Normalizer, CakeIntegerDictionary<Term> Terms, out StringBuilder Log, out List<Term> NonCompoundTerms, out Dictionary<Term, List<List<string>>> CompoundTerms)
        {
            Log = new StringBuilder();
            NonCompoundTerms = new List<Term>();
            CompoundTerms = new Dictionary<Term, List<List<string>>>();
            if (Terms == null)
            {
                return;
            }

            TokenizerJP_v2 tokenizer = Tokenizer ?? new TokenizerJP_v2(Engine);
            foreach (Term term in Terms.Values)
            {
                string name = term.NormalizedName;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                List<string> tokens = tokenizer.Tokenize(name.Replace(" ", string.Empty));
                if (tokens.Count > 1)
                {
                    CompoundTerms.Add(term, new List<List<string>> { tokens });
                }
                else
                {
                    NonCompoundTerms.Add(term);
                }
            }
            Log.AppendFormat("Compound terms: {0}; non compound terms: {1}", CompoundTerms.Count, NonCompoundTerms.Count);
        }
    }
}
