using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;

namespace KnowledgeManager.PL.MultiLanguage
{
    /// <summary>
    /// Chooses the working language and the other languages the screens show translations in, and keeps
    /// both in the settings (by JC), where the program reads them back on its next start.
    /// </summary>
    public class MultiLanguageConfigurationWindow : Window
    {
        private readonly ComboBox workingLanguageComboBox = new ComboBox { DisplayMemberPath = "WordLanguage", Margin = new Thickness(5) };
        private readonly StackPanel otherLanguagesPanel = new StackPanel { Margin = new Thickness(5) };
        private readonly Dictionary<Language, CheckBox> otherLanguageCheckBoxes = new Dictionary<Language, CheckBox>();
        private DataStore dataStore;
        private CAKEEngine engine;

        public MultiLanguageConfigurationWindow()
        {
            Title = WindowExtension.GetCurrentExeTitle();
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            Button okButton = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(5) };
            okButton.Click += OkButton_Click;
            Button cancelButton = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(5) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(okButton);
            buttons.Children.Add(cancelButton);
            StackPanel content = new StackPanel();
            content.Children.Add(workingLanguageComboBox);
            content.Children.Add(otherLanguagesPanel);
            content.Children.Add(buttons);
            Content = content;
        }

        /// <summary>
        /// The working language when the window was opened.
        /// </summary>
        public Language OriginalLanguage { get; private set; }

        /// <summary>
        /// The working language accepted (the original one until the window is accepted).
        /// </summary>
        public Language NewLanguage { get; private set; }

        /// <summary>
        /// The working language chosen in the window.
        /// </summary>
        public Language WorkingLangInViewModel
        {
            get { return workingLanguageComboBox.SelectedItem as Language; }
        }

        /// <summary>
        /// Fills the window from the engine's languages and the settings. With a data store the accepted working
        /// language becomes the engine's at once; without one (at the program's start) the caller sets it.
        /// </summary>
        public bool Init(DataStore dataStore, CAKEEngine engine)
        {
            this.dataStore = dataStore;
            this.engine = engine;
            if (engine == null)
            {
                return false;
            }

            OriginalLanguage = engine.WorkingLanguage;
            NewLanguage = OriginalLanguage;
            List<Language> languages = engine.Languages.Values.OrderBy(l => l.WordLanguage).ToList();
            workingLanguageComboBox.ItemsSource = languages;
            workingLanguageComboBox.SelectedItem = GetWorkingLanguageFromSettings(engine) ?? engine.WorkingLanguage;

            List<Language> otherLanguages = GetOtherVisibleLanguagesFromSettings(engine);
            foreach (Language language in languages)
            {
                CheckBox checkBox = new CheckBox { Content = language.WordLanguage, IsChecked = otherLanguages.Contains(language), Margin = new Thickness(2) };
                otherLanguageCheckBoxes.Add(language, checkBox);
                otherLanguagesPanel.Children.Add(checkBox);
            }
            return true;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            Language workingLanguage = WorkingLangInViewModel;
            if (workingLanguage == null)
            {
                return;
            }

            MultiLanguageSettings.WorkingLanguageJC = workingLanguage.JC;
            StoreOtherVisibleLanguagesInSettings(otherLanguageCheckBoxes.Where(pair => pair.Value.IsChecked == true && pair.Key != workingLanguage).Select(pair => pair.Key.JC).ToList());
            NewLanguage = workingLanguage;
            if (dataStore != null)
            {
                engine.WorkingLanguage = workingLanguage;
            }
            DialogResult = true;
        }

        public static Language GetWorkingLanguageFromSettings(CAKEEngine engine)
        {
            return MultiLanguageSettings.GetWorkingLanguage(engine);
        }

        public static List<Language> GetOtherVisibleLanguagesFromSettings(CAKEEngine engine)
        {
            return MultiLanguageSettings.GetOtherVisibleLanguages(engine);
        }

        public static bool IsThereAnyVisibleLanguageFromSettings(CAKEEngine engine)
        {
            return GetOtherVisibleLanguagesFromSettings(engine).Count > 0;
        }

        public static void StoreOtherVisibleLanguagesInSettings(List<int> languagesJC)
        {
            MultiLanguageSettings.StoreOtherVisibleLanguages(languagesJC);
        }
    }
}
