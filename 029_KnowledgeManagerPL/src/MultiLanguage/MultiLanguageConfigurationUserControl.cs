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
    /// Picks the languages, besides the working one, that the screens show terms' translations in.
    /// </summary>
    public class MultiLanguageConfigurationUserControl : UserControl
    {
        private readonly Dictionary<Language, CheckBox> languageCheckBoxes = new Dictionary<Language, CheckBox>();

        public MultiLanguageConfigurationUserControl(DataStore dataStore)
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(5) };
            foreach (Language language in dataStore.Engine.Languages.Values.Where(l => l != dataStore.Engine.WorkingLanguage).OrderBy(l => l.WordLanguage))
            {
                CheckBox checkBox = new CheckBox { Content = language.WordLanguage, IsChecked = dataStore.OtherLanguages.Contains(language), Margin = new Thickness(2) };
                languageCheckBoxes.Add(language, checkBox);
                panel.Children.Add(checkBox);
            }
            Content = panel;
        }

        /// <summary>
        /// The languages ticked.
        /// </summary>
        public List<Language> SelectedLanguages
        {
            get { return languageCheckBoxes.Where(pair => pair.Value.IsChecked == true).Select(pair => pair.Key).ToList(); }
        }

        /// <summary>
        /// Shows the picker; when it is accepted the data store's other languages become the ones ticked and
        /// true is returned.
        /// </summary>
        public static bool OpenMultiLanguageConfiguration(Window owner, DataStore dataStore)
        {
            MultiLanguageConfigurationUserControl languages = new MultiLanguageConfigurationUserControl(dataStore);
            Window window = new Window
            {
                Owner = owner,
                Title = WindowExtension.GetCurrentExeTitle(),
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen
            };
            Button okButton = new Button { Content = "OK", IsDefault = true, MinWidth = 75, Margin = new Thickness(5) };
            okButton.Click += (sender, e) => window.DialogResult = true;
            Button cancelButton = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75, Margin = new Thickness(5) };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(okButton);
            buttons.Children.Add(cancelButton);
            StackPanel content = new StackPanel();
            content.Children.Add(languages);
            content.Children.Add(buttons);
            window.Content = content;

            if (window.ShowDialog() != true)
            {
                return false;
            }
            List<Language> selected = languages.SelectedLanguages;
            foreach (Language language in dataStore.OtherLanguages.Except(selected).ToList())
            {
                dataStore.OtherLanguages.Remove(language);
            }
            foreach (Language language in selected.Except(dataStore.OtherLanguages).ToList())
            {
                dataStore.OtherLanguages.Add(language);
            }
            return true;
        }
    }
}
