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
        /// Whether a term (the edited one, or a new one when term is null) may take this name, tag and clusters
        /// in that language (the working language when none is given). Refused for a blank name, and for a name
        /// another term of the tag has in the language (existingTerm). With checkPatterns, also refused when the
        /// edited term leaves a cluster that a pattern's slot restricts it to: warnings lists those slots.
        /// </summary>
        public bool ValidateTerm(Term term, string name, Term_Tag termTag, HashSet<SemanticItem> clusters, bool checkPatterns,
            out List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings, string accKey, string accAlias, string accShpCode,
            out Term existingTerm, out string errorMessage, Language langToInsert)
        {
            warnings = new List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>>();
            existingTerm = null;
            errorMessage = string.Empty;
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }
            Language language = langToInsert ?? term?.Language ?? engine.WorkingLanguage;
            string normalizedName = CAKEEngine.NormalizeName(name);
            existingTerm = engine.Terms.Values.FirstOrDefault(t => t != term && t.State != CAKEElementState.Deleted
                && t.Language == language && t.Kind == termTag && t.NormalizedName == normalizedName);
            if (existingTerm != null)
            {
                return false;
            }
            if (checkPatterns && term != null && clusters != null)
            {
                foreach (Pattern_SLOT slot in engine.Patterns.Values.SelectMany(pattern => pattern.Pattern_SLOTs))
                {
                    if (slot.TermRestriction == term && slot.SemanticRestriction != null && !clusters.Contains(slot.SemanticRestriction))
                    {
                        warnings.Add(Tuple.Create(slot.Pattern, slot, slot.SemanticRestriction, slot.Position));
                    }
                }
            }
            return warnings.Count == 0;
        }

        /// <summary>
        /// The checks of a new or renamed term with no clusters, ACC data or messages asked for.
        /// </summary>
        public bool ValidateTerm(Term term, string name, Term_Tag termTag, out List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings,
            Language langToInsert = null)
        {
            Term existingTerm;
            string errorMessage;
            return ValidateTerm(term, name, termTag, null, true, out warnings, null, null, null, out existingTerm, out errorMessage, langToInsert);
        }

        /// <summary>
        /// Whether a term may be added with that name without looking like another: false when terms of the
        /// language have the name once case and accents are set aside. The first is handed back in
        /// similarTerm and message lists them all, each after ", ".
        /// </summary>
        public bool CheckSimilarTermsWhenAddTerm(string name, out Term similarTerm, out string message, Language langToInsert = null)
        {
            Language language = langToInsert ?? engine.WorkingLanguage;
            List<Term> similar = engine.Term(name, true, true).Values.Where(t => t.Language == language).ToList();
            similarTerm = similar.FirstOrDefault();
            message = string.Concat(similar.Select(t => ", " + t.NormalizedNameFormat));
            return similar.Count == 0;
        }

        /// <summary>
        /// Adds a term with only its name, tag and language (the working language when none is given); its
        /// capitals are kept when they were written on purpose.
        /// </summary>
        public Term InserTerm_Light(string name, Term_Tag termTag, Language language, bool capitalizedOnPurpose = false)
        {
            return new Term(engine, name.Trim(), termTag, language, UseCustomCapitalization: capitalizedOnPurpose);
        }
    }
}
