using Cake.Engine;
using Cake.Indexer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.IndividualMetrics
{
    /// <summary>
    /// The terms of the indexer's engine grouped by their lower-case name, so that the metrics and
    /// the pattern matching find the terms a run of words names.
    /// </summary>
    public class TermGroups : IDisposable
    {
        private Dictionary<string, List<Term>> _termsByName = new Dictionary<string, List<Term>>(StringComparer.Ordinal);

        public TermGroups(Indexer indexer)
        {
            Refresh(indexer);
        }

        /// <summary>
        /// Groups the terms of the indexer's engine again.
        /// </summary>
        public void Refresh(Indexer indexer)
        {
            _termsByName = new Dictionary<string, List<Term>>(StringComparer.Ordinal);
            MaxWordsInATerm = 0;
            foreach (Term term in indexer.Engine.Terms.Values)
            {
                if (String.IsNullOrWhiteSpace(term?.Name))
                {
                    continue;
                }
                string key = Key(term.Name);
                if (!_termsByName.TryGetValue(key, out List<Term> terms))
                {
                    terms = new List<Term>();
                    _termsByName.Add(key, terms);
                }
                terms.Add(term);
                MaxWordsInATerm = Math.Max(MaxWordsInATerm, key.Split(' ').Length);
            }
        }

        /// <summary>
        /// Number of words of the longest term name
        /// </summary>
        public int MaxWordsInATerm { get; private set; }

        /// <summary>
        /// All term names, lower case
        /// </summary>
        public IEnumerable<string> Names => _termsByName.Keys;

        /// <summary>
        /// The terms named by some words (compared lower case, single spaced); empty when none.
        /// </summary>
        public IReadOnlyList<Term> GetTerms(string words)
        {
            return _termsByName.TryGetValue(Key(words), out List<Term> terms) ? (IReadOnlyList<Term>)terms : new Term[0];
        }

        /// <summary>
        /// The terms whose tag is the given one or lies below it.
        /// </summary>
        public IEnumerable<Term> GetTermsOfTag(Term_Tag tag)
        {
            return _termsByName.Values.SelectMany(t => t).Where(t => IsOfTag(t, tag));
        }

        public static bool IsOfTag(Term term, Term_Tag tag)
        {
            return term?.Kind != null && tag != null && (term.Kind == tag || term.Kind.IsTerm_TagWithinMyAncestors(tag));
        }

        private static string Key(string words)
        {
            return String.Join(" ", (words ?? String.Empty).ToLowerInvariant().Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public void Dispose()
        {
            _termsByName?.Clear();
            _termsByName = null;
        }
    }
}
