using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class Vocabulary
    {
        /// <summary>
        /// The names of the working language's live terms, sorted and each once, as a name box offers them.
        /// </summary>
        public List<string> GetTermsForAutocompleted()
        {
            return engine.Terms.Values
                .Where(term => term.State != CAKEElementState.Deleted && term.State != CAKEElementState.REMOVED && (term.Language == null || term.Language == engine.WorkingLanguage))
                .Select(term => term.NormalizedNameFormat)
                .Distinct(StringComparer.CurrentCultureIgnoreCase)
                .OrderBy(name => name, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// The checks of ValidateTerm; when the name is another term's already, sense gets that term's meaning.
        /// </summary>
        public bool ValidateTerm(Term term, string name, Term_Tag termTag, HashSet<SemanticItem> clusters, bool checkPatterns,
            out List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings, string accKey, string accAlias, string accShpCode,
            ref Sense sense, out string errorMessage, Language langToInsert)
        {
            Term existingTerm;
            bool valid = ValidateTerm(term, name, termTag, clusters, checkPatterns, out warnings, accKey, accAlias, accShpCode, out existingTerm, out errorMessage, langToInsert);
            if (existingTerm != null)
            {
                sense = new Sense(existingTerm);
            }
            return valid;
        }

        /// <summary>
        /// CheckSimilarTermsWhenAddTerm for a name that the given term (if any) may carry itself: that term is no
        /// similar one.
        /// </summary>
        public bool CheckSimilarTermsWhenAddTerm(string name, Term term, ref string message, Language langToInsert)
        {
            Language language = langToInsert ?? engine.WorkingLanguage;
            List<Term> similar = engine.Term(name, true, true).Values.Where(t => t.Language == language && t != term).ToList();
            message = string.Concat(similar.Select(t => ", " + t.NormalizedNameFormat));
            return similar.Count == 0;
        }
    }
}
