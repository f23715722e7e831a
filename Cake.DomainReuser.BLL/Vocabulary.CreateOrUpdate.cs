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

        /// <summary>
        /// Saves a term: a new one (term null) is created and handed back, an edited one takes the new values.
        /// Refused, through the matching callback, for a term loaded from a library (cannotEdit), a name another
        /// term of the tag has in the language (alreadyExists; termAlreadyExists and existingTerm tell it), a
        /// cluster left that a pattern's slot restricts the term to (patternErrors; warnings lists the slots), and
        /// a blank name or a new term without a tag (cannotInsert / cannotEdit). The clusters change only with
        /// allowChangeClusters.
        /// </summary>
        public bool CreateOrUpdateTerm(ref Term term, string name, Term_Tag termTag, HashSet<SemanticItem> clusters, Language language,
            bool allowChangeClusters, SemanticItem relationshipType, GenderKind gender, bool allowChangeGender, NumberKind number,
            bool allowChangeNumber, bool synchronize, long appBaseCorpus, long df, double tfxdf, double tf, string historyNote,
            string sources, string classificationCode, string scopeNote, string scopeNoteB, bool belongsToDomain, bool flag1, bool flag2,
            bool flag3, bool revised, bool accentsException, bool customCapitalization,
            out List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings, Action cannotEdit, Action cannotInsert, Action alreadyExists,
            Action patternErrors, out string errorMessage, out Term existingTerm, out bool termAlreadyExists, string accKey, string accAlias,
            string accShpCode, string idiom1, string idiom2, string idiom3, string idiom4, bool canAddFreelingUser)
        {
            termAlreadyExists = false;
            Action refused = term == null ? cannotInsert : cannotEdit;
            if (term != null && !term.CanChangeElement_TakingIntoAccountLibrary())
            {
                warnings = new List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>>();
                existingTerm = null;
                errorMessage = string.Empty;
                cannotEdit?.Invoke();
                return false;
            }
            if (!ValidateTerm(term, name, termTag, allowChangeClusters ? clusters : null, true, out warnings, accKey, accAlias, accShpCode,
                out existingTerm, out errorMessage, language))
            {
                termAlreadyExists = existingTerm != null;
                (termAlreadyExists ? alreadyExists : warnings.Count > 0 ? patternErrors : refused)?.Invoke();
                return false;
            }
            if (term == null)
            {
                if (termTag == null)
                {
                    cannotInsert?.Invoke();
                    return false;
                }
                term = new Term(engine, name.Trim(), termTag, language);
            }
            else
            {
                term.Name = name.Trim();
                term.Kind = termTag ?? term.Kind;
                term.Language = language ?? term.Language;
                SubstitutesRepository.MarkModified(term);
            }
            if (allowChangeClusters)
            {
                term.Clusters = clusters != null && clusters.Count > 0 ? new HashSet<SemanticItem>(clusters) : null;
            }
            term.RSHP_Type = relationshipType;
            term.Gender = gender;
            term.AllowChangeGender = allowChangeGender;
            term.Number = number;
            term.AllowChangeNumber = allowChangeNumber;
            term.Synchronize = synchronize;
            term.App_BaseCorpus = appBaseCorpus;
            term.DF = df;
            term.TFxDF = tfxdf;
            term.TF = tf;
            term.HistoryNote = historyNote;
            term.Sources = sources;
            term.ClassificationCode = classificationCode;
            term.ScopeNote = scopeNote;
            term.ScopeNoteB = scopeNoteB;
            term.BelongsToDomain = belongsToDomain;
            term.Flag1 = flag1;
            term.Flag2 = flag2;
            term.Flag3 = flag3;
            term.Revised = revised;
            term.AccentsException = accentsException;
            term.CustomCapitalization = customCapitalization;
            term.Acc_Key = accKey;
            term.Acc_Alias = accAlias;
            term.Acc_ShpCode = accShpCode;
            term.Idiom1 = idiom1;
            term.Idiom2 = idiom2;
            term.Idiom3 = idiom3;
            term.Idiom4 = idiom4;
            term.NotifyMySelfPropertyChanged();
            return true;
        }

        /// <summary>
        /// The text that tells why a term may not be saved under that name: one line per pattern slot that
        /// restricts it to a cluster it leaves.
        /// </summary>
        public string GetTermUpdateErrorWhenParticipatingAsExampleForClusterSlotInPatterns(string name,
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> participatesAsExampleForClusterSlotInPatterns)
        {
            return string.Join(Environment.NewLine, (participatesAsExampleForClusterSlotInPatterns ?? new List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>>())
                .Select(slot => string.Format("'{0}' is the example of slot {1} ({2}) of pattern '{3}'.", name, slot.Item4, slot.Item3.NameFormat, slot.Item1.Description)));
        }
    }
}
