using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.Indexer
{
    public partial class Indexer
    {
        /// <summary>
        /// The terms of the vocabulary the indexer cannot tell apart: each term whose name, read as a word
        /// (NormalizeWord: normalized, accents ignored), also stands for other terms, with those other terms.
        /// </summary>
        public Dictionary<Term, List<Term>> FindVocabularySimilarities(CAKEEngine engine)
        {
            Dictionary<Term, List<Term>> result = new Dictionary<Term, List<Term>>();
            foreach (IGrouping<string, Term> group in engine.Terms.Values.Where(t => t.NormalizedName != null).GroupBy(t => engine.RemoveAccents(t.NormalizedName)))
            {
                if (group.Count() < 2)
                {
                    continue;
                }
                List<Term> same = engine.Term(group.Key, false, true).Values.OrderBy(t => t.InternalCode).ToList();
                if (same.Count < 2)
                {
                    continue;
                }
                foreach (Term term in same)
                {
                    result[term] = same.Where(t => t != term).ToList();
                }
            }
            return result;
        }
    }
}
