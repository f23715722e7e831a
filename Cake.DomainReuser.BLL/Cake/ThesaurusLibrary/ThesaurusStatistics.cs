using System.Linq;
using Cake.Engine;

namespace Cake.ThesaurusLibrary
{
    /// <summary>
    /// The thesaurus' figures: its terms, top terms, children, synonyms and relationships per term, and the
    /// users' pending term and relationship suggestions.
    /// </summary>
    public class ThesaurusStatistics
    {
        private readonly ThesaurusRepository repository;

        public ThesaurusStatistics(ThesaurusRepository repository)
        {
            this.repository = repository;
        }

        public int TotalNumberOfTerms { get; private set; }

        public int TotalNumberOfTopTerms { get; private set; }

        public int TotalNumberOfChildren { get; private set; }

        public double AverageOfSynonyms { get; private set; }

        public double AverageOfRelationships { get; private set; }

        public int NumberSuggestionTerms { get; private set; }

        public int NumberSuggestionRelationships { get; private set; }

        /// <summary>
        /// Counts again. The terms are the thesaurus' preferred terms (synonyms apart); the averages are per
        /// term (0 for an empty thesaurus).
        /// </summary>
        public void Refresh(object sender, System.EventArgs e)
        {
            var terms = repository.ThesaurusTerms().Where(t => !t.IsSynonym).ToList();
            TotalNumberOfTerms = terms.Count;
            TotalNumberOfTopTerms = repository.RootTerms.Count;
            TotalNumberOfChildren = terms.Count(t => repository.BroaderOf(t).Any());
            int synonyms = terms.Sum(t => repository.SynonymsOf(t).Count());
            int relationships = repository.RelationshipCount();
            AverageOfSynonyms = terms.Count == 0 ? 0 : (double)synonyms / terms.Count;
            AverageOfRelationships = terms.Count == 0 ? 0 : (double)relationships / terms.Count;
            var suggestions = repository.Engine.Suggestions.Values;
            NumberSuggestionTerms = suggestions.Count(s => s.Term1 != null && s.Term2 == null);
            NumberSuggestionRelationships = suggestions.Count(s => s.Term1 != null && s.Term2 != null);
        }
    }
}
