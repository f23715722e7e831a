using System;

namespace Cake.DomainReuser.Domain.CakeElementsWithSuperType
{
    /// <summary>
    /// Base of the screens of elements with a super type (semantics, artifact types) that the main window shows: its search
    /// box finds in them, cancels the search, refreshes them after a save and gives them its clear-filter action.
    /// </summary>
    public abstract class CakeElementWithSuperTypeUserControlBase : KnowledgeManager.PL.Base.KnowledgeManagerBaseUserControlWPF
    {
        public abstract void Find(string searchingItem, int identifier, int kmCode, bool? hastermsChecked, bool nounTypeChecked, bool verbTypeCheck);

        public abstract void CancelSearch();

        public abstract void RefreshAfterSave();

        public abstract void SetClearFilter(Action clearFilterFunction);
    }
}
