/*
 * Lists the engine's languages by name in a list box that the control builds in code, with one
 * filter predicate kept across reloads. Init stores the data store and loads the list; Find
 * replaces the predicate and reloads; CancelSearch resets it to accept every language, reloads and
 * calls the clear-filter callback. RefreshAfterSave reloads with whatever predicate is current, so
 * an active search survives a save.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.Domain.LightOntology.Languages
{
    /// <summary>
    /// The languages in the main window's elements-with-super-type screen: the engine's languages by name, narrowed
    /// by the screen's search (name, identifier, code, with terms or not).
    /// </summary>
    public class LanguagesUserControl : CakeElementWithSuperTypeUserControlBase
    {
        private readonly ListBox languagesListBox;
        private DataStore dataStore;
        /// <summary>
        /// Starts by accepting every language, so the first load shows all of them.
        /// </summary>
        private Func<Language, bool> filter = language => true;
        private Action clearFilterFunction;

        public LanguagesUserControl()
        {
            languagesListBox = new ListBox { Name = "languagesListBox", DisplayMemberPath = "Name" };
            Content = languagesListBox;
        }

        public bool Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
            LoadLanguages();
            return true;
        }

        public override void Find(string searchingItem, int identifier, int kmCode, bool? hastermsChecked, bool nounTypeChecked, bool verbTypeCheck)
        {
            // An identifier or code of zero or less places no restriction, and a null terms choice
            // ignores terms. A language with a null name matches only an empty search. For
            // example, hastermsChecked false with no text, identifier 0 and code 0 keeps only the
            // languages that have no non-deleted terms.
            filter = language => (string.IsNullOrEmpty(searchingItem) || (language.Name ?? string.Empty).IndexOf(searchingItem, StringComparison.CurrentCultureIgnoreCase) >= 0)
                && (identifier <= 0 || language.InternalCode == identifier)
                && (kmCode <= 0 || language.JC == kmCode)
                && (hastermsChecked == null || HasTerms(language) == hastermsChecked.Value);
            LoadLanguages();
        }

        public override void CancelSearch()
        {
            filter = language => true;
            LoadLanguages();
            // The callback is called only when SetClearFilter has stored one, and only after the
            // list has already been reloaded.
            if (clearFilterFunction != null)
            {
                clearFilterFunction();
            }
        }

        public override void RefreshAfterSave()
        {
            LoadLanguages();
        }

        public override void SetClearFilter(Action clearFilterFunction)
        {
            this.clearFilterFunction = clearFilterFunction;
        }

        private bool HasTerms(Language language)
        {
            // Scans every term in the engine for each language it checks; terms in the Deleted
            // state do not count.
            return dataStore.Engine.Terms.Values.Any(term => term.Language == language && term.State != CAKEElementState.Deleted);
        }

        private void LoadLanguages()
        {
            // The list is cleared first, so it is left empty when no data store has been given.
            languagesListBox.Items.Clear();
            if (dataStore == null)
            {
                return;
            }
            foreach (Language language in dataStore.Engine.Languages.Values.Where(filter).OrderBy(language => language.Name))
            {
                languagesListBox.Items.Add(language);
            }
        }
    }
}
