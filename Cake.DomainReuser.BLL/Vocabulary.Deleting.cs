using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class Vocabulary
    {
        /// <summary>
        /// Whether the term can be deleted: no special sentence names it (as a whole word), no contraction, substitute
        /// exception, clarifier rule (one of its bits), pattern slot (its term restriction), qualification or suggestion
        /// holds it, and no other term's container has a metaproperty valued with it. Each list hands back the
        /// elements that hold it (empty when none does).
        /// </summary>
        public bool ValidateDeleting(Term term, ref List<Special_Sentence> otherSpecialSentences, ref List<Contraction> otherContractions,
            ref List<S_Exception> otherSubstitutesExceptions, ref List<ClarifierRule> otherClarifierRules, ref List<Pattern_SLOT> otherBoilerplates,
            ref List<Qualification> otherQualifications, ref List<Suggestion> otherSuggestions, ref List<Term> otherSubArtifactsTerms,
            ref string quarinorErrorMessage)
        {
            Regex wholeName = new Regex(@"(?<!\w)" + Regex.Escape(term.Name ?? string.Empty) + @"(?!\w)", RegexOptions.IgnoreCase);
            otherSpecialSentences = engine.SpecialSentences.Values.Where(s => s.Sentence != null && wholeName.IsMatch(s.Sentence)).ToList();
            otherContractions = engine.Contractions.Values.Where(c => c.Term == term).ToList();
            otherSubstitutesExceptions = engine.SubstituteExceptions.Values.Where(e => e.Term == term).ToList();
            otherClarifierRules = engine.ClarifierRules.Values.Where(r => r.Bits.Any(bit => bit.Term == term)).ToList();
            otherBoilerplates = engine.Patterns.Values.SelectMany(p => p.Pattern_SLOTs).Where(slot => slot.TermRestriction == term).ToList();
            otherQualifications = engine.Qualifications.Values.Where(q => q.Term == term || q.Qualifier == term).ToList();
            otherSuggestions = engine.Suggestions.Values.Where(s => s.Term1 == term || s.Term2 == term).ToList();
            otherSubArtifactsTerms = engine.Artifacts.Values
                .Where(a => a.MetaProperties.Any(meta => meta.ValueAsTerm == term))
                .SelectMany(a => a.KEs.Select(ke => ke.Term))
                .Where(t => t != null && t != term).Distinct().ToList();
            quarinorErrorMessage = string.Empty;
            return otherSpecialSentences.Count == 0 && otherContractions.Count == 0 && otherSubstitutesExceptions.Count == 0
                && otherClarifierRules.Count == 0 && otherBoilerplates.Count == 0 && otherQualifications.Count == 0
                && otherSuggestions.Count == 0 && otherSubArtifactsTerms.Count == 0;
        }

        /// <summary>
        /// Deletes the term (see DeleteTerms for what keeps a term).
        /// </summary>
        public bool DeleteTerm(Term term)
        {
            bool cancel;
            bool removedFromThesaurus;
            string internalMessage;
            return DeleteTerms(new List<Term> { term }, out cancel, out removedFromThesaurus, null, null, null, null, null, null, out internalMessage);
        }
    }
}
