using System;
using System.Collections.Generic;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The data store's checks of a term about to be added, as the thesaurus editor asks them: the vocabulary's
    /// validation, and the similar terms, listed after TryToAddTermResultHelper.TAB_SIMILAR_TERMS.
    /// </summary>
    public class TermValidator
    {
        private readonly Vocabulary vocabulary;

        public TermValidator(Vocabulary vocabulary)
        {
            this.vocabulary = vocabulary;
        }

        public bool ValidateTerm(Term term, string name, Term_Tag termTag, HashSet<SemanticItem> clusters, bool checkPatterns,
            ref List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings, string accKey, string accAlias, string accShpCode,
            out Term existingTerm, out string errorMessage, Language langToInsert)
        {
            return vocabulary.ValidateTerm(term, name, termTag, clusters, checkPatterns, out warnings, accKey, accAlias, accShpCode,
                out existingTerm, out errorMessage, langToInsert);
        }

        /// <summary>
        /// True when no other term of the language carries the name; else the message lists the similar terms
        /// after TAB_SIMILAR_TERMS.
        /// </summary>
        public bool CheckSimilarTermsWhenAddTerm(string name, Term term, out string message, Language langToInsert)
        {
            string similarTerms = string.Empty;
            bool noSimilar = vocabulary.CheckSimilarTermsWhenAddTerm(name, term, ref similarTerms, langToInsert);
            message = noSimilar ? string.Empty : TryToAddTermResultHelper.TAB_SIMILAR_TERMS + similarTerms.TrimStart(',', ' ');
            return noSimilar;
        }
    }
}
