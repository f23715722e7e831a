using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class Vocabulary
    {
        /// <summary>
        /// The values of the term that the multi-term edition starts from (revised is its fourth flag); false
        /// for no term.
        /// </summary>
        public bool GetOriginalFieldValuesFromTerm(Term term, out Term_Tag termTag, out Language language, out HashSet<SemanticItem> clusters,
            out SemanticItem relationshipType, out GenderKind gender, out bool allowChangeGender, out NumberKind number, out bool allowChangeNumber,
            out bool synchronize, out long appBaseCorpus, out double df, out double tfxdf, out double tf, out string historyNote, out string sources,
            out string classificationCode, out string scopeNote, out string scopeNoteB, out bool belongsToDomain, out bool flag1, out bool flag2,
            out bool flag3, out bool revised, out bool accentsException, out bool customCapitalize)
        {
            Term t = term ?? new Term();
            termTag = t.Kind;
            language = t.Language;
            clusters = t.Clusters != null ? new HashSet<SemanticItem>(t.Clusters) : null;
            relationshipType = t.RSHP_Type;
            gender = t.Gender;
            allowChangeGender = t.AllowChangeGender;
            number = t.Number;
            allowChangeNumber = t.AllowChangeNumber;
            synchronize = t.Synchronize;
            appBaseCorpus = t.App_BaseCorpus;
            df = t.DF;
            tfxdf = t.TFxDF;
            tf = t.TF;
            historyNote = t.HistoryNote;
            sources = t.Sources;
            classificationCode = t.ClassificationCode;
            scopeNote = t.ScopeNote;
            scopeNoteB = t.ScopeNoteB;
            belongsToDomain = t.BelongsToDomain;
            flag1 = t.Flag1;
            flag2 = t.Flag2;
            flag3 = t.Flag3;
            revised = t.Revised;
            accentsException = t.AccentsException;
            customCapitalize = t.CustomCapitalization;
            return term != null;
        }

        /// <summary>
        /// Deletes the terms. A term in the thesaurus (the semantic model) is taken out of it first, once
        /// askSCMConfirmation (when given) agrees: a no cancels what is left. Terms loaded from a library and terms
        /// still in use (a pattern's slot restriction, the generic number term) stay; internalMessage lists them,
        /// one a line. True when every term was deleted.
        /// </summary>
        public bool DeleteTerms(List<Term> terms, out bool cancel, out bool removedFromThesaurus, Action<int> initProgress, Action<bool> mustShowSplashScreen,
            Action<string> setStatus, Action nextProgressBarValue, Action finalizeProgressBar, Func<string, bool> askSCMConfirmation, out string internalMessage)
        {
            cancel = false;
            removedFromThesaurus = false;
            StringBuilder notDeleted = new StringBuilder();
            engine._ErrorText = string.Empty;
            initProgress?.Invoke(terms.Count);
            mustShowSplashScreen?.Invoke(true);
            foreach (Term term in terms)
            {
                setStatus?.Invoke(term.NormalizedNameFormat);
                if (!term.CanChangeElement_TakingIntoAccountLibrary())
                {
                    notDeleted.AppendLine(string.Format("{0}: loaded from a library", term.NormalizedNameFormat));
                }
                else
                {
                    if (term.BelongsToSCM)
                    {
                        if (askSCMConfirmation != null && !askSCMConfirmation(string.Format("{0} is in the thesaurus: take it out and delete it?", term.NormalizedNameFormat)))
                        {
                            cancel = true;
                            break;
                        }
                        ThesaurusRepository.Term_Remove(term);
                        removedFromThesaurus = true;
                    }
                    if (!term.Delete())
                    {
                        notDeleted.AppendLine(string.Format("{0}: in use", term.NormalizedNameFormat));
                    }
                }
                nextProgressBarValue?.Invoke();
            }
            mustShowSplashScreen?.Invoke(false);
            finalizeProgressBar?.Invoke();
            internalMessage = notDeleted.ToString();
            engine._ErrorText = internalMessage;
            return !cancel && internalMessage.Length == 0;
        }

        /// <summary>
        /// Adds a copy of the term (its tag, language, clusters and values) named "name (2)", "name (3)"... as the
        /// first free one is.
        /// </summary>
        public bool DuplicateTerm(Term term, out Term newTerm)
        {
            newTerm = null;
            if (term == null)
            {
                return false;
            }
            List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings;
            string name = SubstitutesRepository.CopyName(term.NormalizedName, copyName => ValidateTerm(null, copyName, term.Kind, out warnings, term.Language));
            Term_Tag termTag;
            Language language;
            HashSet<SemanticItem> clusters;
            SemanticItem relationshipType;
            GenderKind gender;
            NumberKind number;
            bool allowChangeGender, allowChangeNumber, synchronize, belongsToDomain, flag1, flag2, flag3, revised, accentsException, customCapitalize;
            long appBaseCorpus;
            double df, tfxdf, tf;
            string historyNote, sources, classificationCode, scopeNote, scopeNoteB, errorMessage;
            GetOriginalFieldValuesFromTerm(term, out termTag, out language, out clusters, out relationshipType, out gender, out allowChangeGender, out number,
                out allowChangeNumber, out synchronize, out appBaseCorpus, out df, out tfxdf, out tf, out historyNote, out sources, out classificationCode,
                out scopeNote, out scopeNoteB, out belongsToDomain, out flag1, out flag2, out flag3, out revised, out accentsException, out customCapitalize);
            Term existingTerm;
            bool termAlreadyExists;
            return CreateOrUpdateTerm(ref newTerm, name, termTag, clusters, language, true, relationshipType, gender, allowChangeGender, number,
                allowChangeNumber, synchronize, appBaseCorpus, (long)df, tfxdf, tf, historyNote, sources, classificationCode, scopeNote, scopeNoteB,
                belongsToDomain, flag1, flag2, flag3, revised, accentsException, customCapitalize, out warnings, null, null, null, null, out errorMessage,
                out existingTerm, out termAlreadyExists, term.Acc_Key, term.Acc_Alias, term.Acc_ShpCode, term.Idiom1, term.Idiom2, term.Idiom3,
                term.Idiom4, false);
        }

        /// <summary>
        /// Takes the stopwords (the words that are terms of the stopword tag) out of the names of the terms of
        /// several words. A term whose new name another term of its tag has already, or that would be left without
        /// words, keeps its name. With saveReport, the CSV file lists each term found: old name, new name, and
        /// whether it was renamed. The count of renamed terms is handed back.
        /// </summary>
        public int RemoveStopwordsFromTerms(bool saveReport, string fileName)
        {
            HashSet<string> stopwords = new HashSet<string>(engine.Terms.Values
                .Where(t => t.Kind == engine.StopWordType && t.State != CAKEElementState.Deleted).Select(t => t.NormalizedName));
            StringBuilder report = new StringBuilder();
            int renamed = 0;
            foreach (Term term in engine.Terms.Values.Where(t => t.Kind != engine.StopWordType && t.State != CAKEElementState.Deleted).ToList())
            {
                string oldName = term.NormalizedName;
                string[] words = oldName.Split(' ');
                string newName = string.Join(" ", words.Where(word => !stopwords.Contains(word)));
                if (words.Length > 1 && newName != oldName)
                {
                    List<Tuple<Pattern, Pattern_SLOT, SemanticItem, int>> warnings;
                    bool free = newName.Length > 0 && ValidateTerm(term, newName, term.Kind, out warnings, term.Language);
                    if (free)
                    {
                        term.Name = newName;
                        SubstitutesRepository.MarkModified(term);
                        renamed++;
                    }
                    report.AppendLine(string.Format("{0};{1};{2}", oldName, newName, free));
                }
            }
            if (saveReport && !string.IsNullOrEmpty(fileName))
            {
                File.WriteAllText(fileName, report.ToString());
            }
            return renamed;
        }
    }
}
