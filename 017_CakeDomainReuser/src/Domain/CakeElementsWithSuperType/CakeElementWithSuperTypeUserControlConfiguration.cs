namespace Cake.DomainReuser.Domain.CakeElementsWithSuperType
{
    /// <summary>
    /// What a CakeElementWithSuperTypeUserControl shows: the name of the elements, the text of the "with terms"
    /// filter, which filters its search panel offers, and the element control it hosts.
    /// </summary>
    public class CakeElementWithSuperTypeUserControlConfiguration
    {
        public CakeElementWithSuperTypeUserControlConfiguration(string elementsName, string withTermsText, bool showWithTermsFilter, bool showNounTypeFilter, bool showVerbTypeFilter,
            CakeElementWithSuperTypeUserControlBase elementsControl, bool showSearchPanel, bool showIdentifierFilter)
        {
            ElementsName = elementsName;
            WithTermsText = withTermsText;
            ShowWithTermsFilter = showWithTermsFilter;
            ShowNounTypeFilter = showNounTypeFilter;
            ShowVerbTypeFilter = showVerbTypeFilter;
            ElementsControl = elementsControl;
            ShowSearchPanel = showSearchPanel;
            ShowIdentifierFilter = showIdentifierFilter;
        }

        public string ElementsName { get; private set; }

        public string WithTermsText { get; private set; }

        public bool ShowWithTermsFilter { get; private set; }

        public bool ShowNounTypeFilter { get; private set; }

        public bool ShowVerbTypeFilter { get; private set; }

        public CakeElementWithSuperTypeUserControlBase ElementsControl { get; private set; }

        public bool ShowSearchPanel { get; private set; }

        public bool ShowIdentifierFilter { get; private set; }
    }
}
