using System;
using System.Linq;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Domain.CakeElementsWithSuperType;
using Cake.Engine;
using Cake.Engine.Enums;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Domain.LightOntology.TermTags
{
    /// <summary>
    /// The term tags in the main window's elements-with-super-type screen: the engine's live term tags as their
    /// hierarchy (a tag under its parent, by order), narrowed by the screen's search (name, identifier, code, with
    /// terms or not, noun or verb type).
    /// </summary>
    public class TermTagsUserControl : CakeElementWithSuperTypeUserControlBase
    {
        private readonly TreeView termTagsTreeView;
        private DataStore dataStore;
        private Func<Term_Tag, bool> filter = termTag => true;
        private Action clearFilterFunction;

        public TermTagsUserControl()
        {
            termTagsTreeView = new TreeView { Name = "termTagsTreeView" };
            Content = termTagsTreeView;
        }

        /// <param name="dataStore">The data store whose term tags are shown.</param>
        /// <param name="enumTS">The terms the screen works with.</param>
        /// <param name="selector">Whether the screen is used to pick tags.</param>
        /// <param name="expandAll">Whether the hierarchy opens expanded.</param>
        public bool Init(DataStore dataStore, EnumThesaurusSelector enumTS, bool selector, bool expandAll)
        {
            this.dataStore = dataStore;
            LoadTermTags(expandAll);
            return true;
        }

        public override void Find(string searchingItem, int identifier, int kmCode, bool? hastermsChecked, bool nounTypeChecked, bool verbTypeCheck)
        {
            filter = termTag => (string.IsNullOrEmpty(searchingItem) || (termTag.Description ?? string.Empty).IndexOf(searchingItem, StringComparison.CurrentCultureIgnoreCase) >= 0)
                && (identifier <= 0 || termTag.InternalCode == identifier)
                && (kmCode <= 0 || termTag.JC == kmCode)
                && (hastermsChecked == null || HasTerms(termTag) == hastermsChecked.Value)
                && (!nounTypeChecked || termTag.Noun_Type)
                && (!verbTypeCheck || termTag.Verb_type);
            LoadTermTags(true);
        }

        public override void CancelSearch()
        {
            filter = termTag => true;
            LoadTermTags(false);
            if (clearFilterFunction != null)
            {
                clearFilterFunction();
            }
        }

        public override void RefreshAfterSave()
        {
            LoadTermTags(false);
        }

        public override void SetClearFilter(Action clearFilterFunction)
        {
            this.clearFilterFunction = clearFilterFunction;
        }

        private bool HasTerms(Term_Tag termTag)
        {
            return dataStore.Engine.Terms.Values.Any(term => term.Kind == termTag && term.State != CAKEElementState.Deleted);
        }

        private void LoadTermTags(bool expandAll)
        {
            termTagsTreeView.Items.Clear();
            if (dataStore == null)
            {
                return;
            }
            AddItems(termTagsTreeView.Items, null, expandAll);
        }

        /// <summary>
        /// The tags under the parent given; a tag the search leaves out still shows when one of its sub-tags is kept.
        /// </summary>
        private bool AddItems(ItemCollection items, Term_Tag parent, bool expandAll)
        {
            bool added = false;
            foreach (Term_Tag termTag in dataStore.Engine.Term_Tags.Values.Where(tag => tag.Parent == parent && tag.State != CAKEElementState.Deleted)
                .OrderBy(tag => tag.Order).ThenBy(tag => tag.Description))
            {
                TreeViewItem item = new TreeViewItem { Header = termTag.Description, Tag = termTag, IsExpanded = expandAll };
                bool childrenAdded = AddItems(item.Items, termTag, expandAll);
                if (childrenAdded || filter(termTag))
                {
                    items.Add(item);
                    added = true;
                }
            }
            return added;
        }
    }
}
