using Cake.Engine;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// The thesaurus editor's tree pane (ThesaurusUC's ThesaurusHierarchy): the languages the terms can be shown in, the
    /// search strip (search box, advanced search, refresh, remove filter, classification codes, VEL export) and the term
    /// tree with its context menu (ThesaurusTreeControl). The pane passes its clicks and key presses to ThesaurusUC
    /// through its events.
    /// </summary>
    public partial class ThesaurusTreeUC : UserControl, IDisposable
    {
        public event KeyEventHandler SearchTextBoxKeyPressed;
        public event RoutedEventHandler AdvancedSearchClicked;
        public event RoutedEventHandler RemoveFilterClicked;
        public event RoutedEventHandler RefreshFilterClicked;
        public event RoutedEventHandler ShowClassificationCheckBoxClicked;
        public event RoutedEventHandler ManageUntranslatedTermsClicked;
        public event RoutedEventHandler ExportToVelClicked;
        public event RoutedEventHandler ChangeLanguageClicked;

        private bool loadingLanguages;

        public ThesaurusTreeUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the language list (working language first, then the other languages) and selects the current one;
        /// the language row shows only when there is more than one language to choose.
        /// </summary>
        public void LoadLanguages(List<Language> languages, Language current)
        {
            loadingLanguages = true;
            try
            {
                cbxSelectedLanguage.Items.Clear();
                foreach (var language in languages)
                {
                    cbxSelectedLanguage.Items.Add(language);
                }

                cbxSelectedLanguage.SelectedItem = current;
                LanguagesRowDefinition.Visible = languages.Count > 1;
            }
            finally
            {
                loadingLanguages = false;
            }
        }

        /// <summary>
        /// Shows or hides the classification-code check box of the search strip; hiding it also unchecks it.
        /// </summary>
        public void ChangeVisibilityClassificationCode(bool visible)
        {
            ShowClassificationCodeCheckBox.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            if (!visible)
            {
                ShowClassificationCodeCheckBox.IsChecked = false;
            }
        }

        /// <summary>
        /// Shows or hides the search strip's buttons (the selectors keep only the search box).
        /// </summary>
        public void ChangeVisibilitySearchStripButton(bool visible)
        {
            SearchStripButtons.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void SearchTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            SearchTextBoxKeyPressed?.Invoke(sender, e);
        }

        private void advancedSearch_Click(object sender, RoutedEventArgs e)
        {
            AdvancedSearchClicked?.Invoke(sender, e);
        }

        private void refreshFilter_Click(object sender, RoutedEventArgs e)
        {
            RefreshFilterClicked?.Invoke(sender, e);
        }

        private void removeFilter_Click(object sender, RoutedEventArgs e)
        {
            RemoveFilterClicked?.Invoke(sender, e);
        }

        private void ShowClassificationCodeCheckBox_Click(object sender, RoutedEventArgs e)
        {
            ShowClassificationCheckBoxClicked?.Invoke(sender, e);
        }

        private void exportToVelButton_Click(object sender, RoutedEventArgs e)
        {
            ExportToVelClicked?.Invoke(sender, e);
        }

        private void ManageUntranslatedTerms_Click(object sender, RoutedEventArgs e)
        {
            ManageUntranslatedTermsClicked?.Invoke(sender, e);
        }

        private void cbxSelectedLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!loadingLanguages)
            {
                ChangeLanguageClicked?.Invoke(sender, e);
            }
        }

        public void Dispose()
        {
            ThesaurusTreeControl.Dispose();
        }
    }
}
