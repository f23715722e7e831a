using System.Collections.Generic;
using System.Linq;

namespace Cake.Engine
{
    public partial class CAKEEngine
    {
        private Language pivotLanguage;

        /// <summary>
        /// The language the translations meet in; English unless set.
        /// </summary>
        public Language PivotLanguage
        {
            get { return pivotLanguage ?? EnglishLanguage; }
            set { pivotLanguage = value; }
        }

        /// <summary>
        /// The translation of the term in that language; null when it has none.
        /// </summary>
        public Term GetTranslationTerm(Term term, Language language)
        {
            return term?.GetTranslationTerm(language);
        }

        /// <summary>
        /// Makes the translation a translation of the original: the translation leaves the terms it translated
        /// before and takes, among the original's translations, the place of the one in its language. Refused
        /// (false) without either term, for the term itself, or for a term in the original's language.
        /// </summary>
        public bool BuildOrUpdateTranslation(Term original, Term translation, bool notify, bool replaceInLanguage)
        {
            if (original == null || translation == null || original == translation || original.Language == translation.Language)
            {
                return false;
            }
            Term previous = original.GetTranslationTerm(translation.Language);
            if (previous != null && previous != translation)
            {
                if (!replaceInLanguage)
                {
                    return false;
                }
                previous.LeaveTranslations();
            }
            translation.LeaveTranslations();
            original.Translations.Add(translation);
            translation.Translations = original.Translations;
            if (notify)
            {
                original.NotifyMySelfPropertyChanged();
                translation.NotifyMySelfPropertyChanged();
            }
            return true;
        }

        /// <summary>
        /// Removes the term's translations in a language: in its own language the term leaves all its
        /// translations; in another, the translation in that language leaves them.
        /// </summary>
        public void DeleteAllTranslationsOfThisTermInThisLanguage(Term term, Language language, bool willDeleteConflictiveSysnonyms)
        {
            if (term == null || language == null)
            {
                return;
            }
            Term leaving = term.Language == language ? term : term.GetTranslationTerm(language);
            if (leaving != null)
            {
                if (willDeleteConflictiveSysnonyms)
                {
                    // A term that was a synonym of one of its own translations stops being one with them.
                    leaving.HeadTerms.RemoveAll(head => leaving.Translations.Contains(head));
                }
                leaving.LeaveTranslations();
                term.NotifyMySelfPropertyChanged();
            }
        }

        /// <summary>
        /// Whether a term with that name in that language already translates another term than the original;
        /// otherTranslation is the term it translates.
        /// </summary>
        public bool TermHasAnyTranslation(string translationText, Language language, Term original, out Term otherTranslation)
        {
            otherTranslation = null;
            string name = NormalizeName(translationText);
            foreach (Term term in Terms.Values.Where(t => t.Language == language && t.NormalizedName == name))
            {
                if (original == null || !term.Translations.Contains(original))
                {
                    otherTranslation = term.Translations.FirstOrDefault(other => other != term);
                    if (otherTranslation != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
