/*
 * Lays out a row of search fields above an element control that a configuration object supplies,
 * and forwards searches, cancels and refreshes to that control. Init must run first. It stores the
 * configuration, shows or hides each field as the configuration says, and hands ClearFilter to the
 * element control through SetClearFilter so the control can reset the fields. Find turns the
 * fields into search arguments for the control's Find, and CancelSearch empties the fields and
 * then calls the control's CancelSearch. Until Init has run, or when the configuration has no
 * element control, these calls reach nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cake.DomainReuser.Domain.CakeElementsWithSuperType
{
    /// <summary>
    /// The main window's screen of elements with a super type (semantics, clusters, term tags, artifact types):
    /// a search panel over the element control the configuration gives; the search is passed to that control
    /// (Find), cleared (CancelSearch), and the control clears the panel through SetClearFilter.
    /// </summary>
    public class CakeElementWithSuperTypeUserControl : UserControl
    {
        /// <summary>
        /// The fields are created once with the control and placed into a new panel by Init. Init
        /// should therefore run only once, because a WPF element can belong to only one panel.
        /// </summary>
        private readonly TextBox searchTextBox = new TextBox { MinWidth = 200, Margin = new Thickness(4) };
        private readonly TextBox identifierTextBox = new TextBox { MinWidth = 60, Margin = new Thickness(4) };
        /// <summary>
        /// Three-state box. Its starting null is passed to Find as is; true and false are passed as
        /// given.
        /// </summary>
        private readonly CheckBox withTermsCheckBox = new CheckBox { IsThreeState = true, IsChecked = null, Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center };
        /// <summary>
        /// Noun and verb are passed to Find as true only when checked; unchecked or null gives
        /// false.
        /// </summary>
        private readonly CheckBox nounTypeCheckBox = new CheckBox { Content = "Noun", Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center };
        private readonly CheckBox verbTypeCheckBox = new CheckBox { Content = "Verb", Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center };

        /// <summary>
        /// Null until Init runs. Every public method checks it before touching the element control.
        /// </summary>
        private CakeElementWithSuperTypeUserControlConfiguration configuration;

        /// <summary>
        /// Raised when the elements changed in a way that needs the integrity checks run again.
        /// </summary>
        public event EventHandler NeedRefreshingIntegrity;

        public CakeElementWithSuperTypeUserControlConfiguration Configuration
        {
            get { return configuration; }
        }

        public void Init(CakeElementWithSuperTypeUserControlConfiguration configuration)
        {
            this.configuration = configuration;

            // IsDefault makes Enter run Find while focus is in the panel.
            Button findButton = new Button { Content = "Find", Margin = new Thickness(4), IsDefault = true };
            findButton.Click += (sender, e) => Find();
            Button cancelButton = new Button { Content = "Cancel", Margin = new Thickness(4) };
            cancelButton.Click += (sender, e) => CancelSearch();

            withTermsCheckBox.Content = configuration.WithTermsText;
            withTermsCheckBox.Visibility = configuration.ShowWithTermsFilter ? Visibility.Visible : Visibility.Collapsed;
            nounTypeCheckBox.Visibility = configuration.ShowNounTypeFilter ? Visibility.Visible : Visibility.Collapsed;
            verbTypeCheckBox.Visibility = configuration.ShowVerbTypeFilter ? Visibility.Visible : Visibility.Collapsed;
            identifierTextBox.Visibility = configuration.ShowIdentifierFilter ? Visibility.Visible : Visibility.Collapsed;

            StackPanel searchPanel = new StackPanel { Orientation = Orientation.Horizontal };
            searchPanel.Children.Add(new Label { Content = configuration.ElementsName, VerticalAlignment = VerticalAlignment.Center });
            searchPanel.Children.Add(searchTextBox);
            searchPanel.Children.Add(identifierTextBox);
            searchPanel.Children.Add(withTermsCheckBox);
            searchPanel.Children.Add(nounTypeCheckBox);
            searchPanel.Children.Add(verbTypeCheckBox);
            searchPanel.Children.Add(findButton);
            searchPanel.Children.Add(cancelButton);
            // Hiding the panel hides every field in it, whatever the individual Show flags say.
            searchPanel.Visibility = configuration.ShowSearchPanel ? Visibility.Visible : Visibility.Collapsed;

            DockPanel root = new DockPanel();
            DockPanel.SetDock(searchPanel, Dock.Top);
            root.Children.Add(searchPanel);
            // Without an element control only the panel is shown, and ClearFilter is never handed
            // out.
            if (configuration.ElementsControl != null)
            {
                configuration.ElementsControl.SetClearFilter(ClearFilter);
                root.Children.Add(configuration.ElementsControl);
            }
            Content = root;
        }

        public void Find()
        {
            if (configuration != null && configuration.ElementsControl != null)
            {
                int identifier;
                // An empty or non-numeric identifier becomes 0; "42" gives 42.
                if (!int.TryParse(identifierTextBox.Text, out identifier))
                {
                    identifier = 0;
                }
                configuration.ElementsControl.Find(searchTextBox.Text, identifier, 0, withTermsCheckBox.IsChecked,
                    nounTypeCheckBox.IsChecked == true, verbTypeCheckBox.IsChecked == true);
            }
        }

        public void CancelSearch()
        {
            // The fields are emptied even when there is no element control to cancel.
            ClearFilter();
            if (configuration != null && configuration.ElementsControl != null)
            {
                configuration.ElementsControl.CancelSearch();
            }
        }

        /// <summary>
        /// Identical to RefreshAfterSave; neither touches the search fields.
        /// </summary>
        public void Refresh()
        {
            RefreshAfterSave();
        }

        public void RefreshAfterSave()
        {
            if (configuration != null && configuration.ElementsControl != null)
            {
                configuration.ElementsControl.RefreshAfterSave();
            }
        }

        private void ClearFilter()
        {
            // Restores the fields to their starting state: empty texts, the terms box undecided
            // (null), noun and verb unchecked.
            searchTextBox.Text = string.Empty;
            identifierTextBox.Text = string.Empty;
            withTermsCheckBox.IsChecked = null;
            nounTypeCheckBox.IsChecked = false;
            verbTypeCheckBox.IsChecked = false;
        }
    }
}
