using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Extensions;
using KnowledgeManager.PL.Terminology;

namespace KnowledgeManager.PL.Thesaurus.WPFTerms
{
    /// <summary>
    /// The thesaurus' advanced search: the terms whose name holds the text searched, in the terms grid. A
    /// double click on a term (or Accept) picks it and closes the window; the grid's "view in tree" shows the
    /// term in the thesaurus view behind, which stays open.
    /// </summary>
    public class SearchTermsWPFWindow : Window
    {
        private readonly TextBox searchTextBox = new TextBox { Margin = new Thickness(5), MinWidth = 300 };
        private readonly TermsDatagrid termsDatagrid = new TermsDatagrid();
        private DataStore dataStore;

        /// <summary>
        /// A term the user asked to see in the thesaurus view; raised only when that view has a tree.
        /// </summary>
        public event TermsDatagrid.ViewInTreeEventHandler ViewInTree;

        public SearchTermsWPFWindow()
        {
            Title = WindowExtension.GetCurrentExeTitle();
            Icon = WindowExtension.GetCurrentExeIconForWPF();
            Width = 900;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Button searchButton = new Button { Content = "Search", IsDefault = true, MinWidth = 75, Margin = new Thickness(5) };
            searchButton.Click += (sender, e) => Search();
            DockPanel searchPanel = new DockPanel();
            DockPanel.SetDock(searchButton, Dock.Right);
            searchPanel.Children.Add(searchButton);
            searchPanel.Children.Add(searchTextBox);

            Button acceptButton = new Button { Content = "Accept", MinWidth = 75, Margin = new Thickness(5) };
            acceptButton.Click += (sender, e) => Accept();
            Button closeButton = new Button { Content = "Close", IsCancel = true, MinWidth = 75, Margin = new Thickness(5) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(acceptButton);
            buttons.Children.Add(closeButton);

            DockPanel content = new DockPanel();
            DockPanel.SetDock(searchPanel, Dock.Top);
            DockPanel.SetDock(buttons, Dock.Bottom);
            content.Children.Add(searchPanel);
            content.Children.Add(buttons);
            content.Children.Add(termsDatagrid);
            Content = content;
        }

        /// <summary>
        /// The term picked; null until one is.
        /// </summary>
        public Term SelectedTerm { get; private set; }

        /// <summary>
        /// Opens the search on the data store's terms. With searchInANewForm a double click picks the term
        /// instead of opening its editor. The thesaurus roots' relationship type is the tree "view in tree"
        /// shows the term in (none: the grid offers no such view).
        /// </summary>
        public bool Init(DataStore dataStore, bool searchInANewForm, SemanticItem semanticRootsTerms)
        {
            this.dataStore = dataStore;
            bool result = termsDatagrid.InitForAdvancedSearchTerms(dataStore, searchInANewForm);
            termsDatagrid.SelectedTermInForm += (sender, e) => Accept();
            if (semanticRootsTerms != null)
            {
                termsDatagrid.ViewInTree += term => ViewInTree?.Invoke(term);
            }
            return result;
        }

        private void Search()
        {
            if (dataStore == null || dataStore.Engine == null)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                TermsFilter filter = new TermsFilter { Term = searchTextBox.Text };
                termsDatagrid.TermsWPFDataGridProperty.ItemsSource = filter.Apply(dataStore.Engine.Terms.Values);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void Accept()
        {
            Term term = termsDatagrid.TermsWPFDataGridProperty.GetSelectedCakeElementFromDataGrid<Term>();
            if (term != null)
            {
                SelectedTerm = term;
                DialogResult = true;
            }
        }
    }
}
