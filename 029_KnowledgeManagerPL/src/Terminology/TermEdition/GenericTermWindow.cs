using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// The term editor window the lists and pickers open: a new term (no term, or a duplicate of one) or the
    /// given term, with its name. OK refuses a blank name and a name another term has; the term it wrote is
    /// EditingTerm.
    /// </summary>
    public class GenericTermWindow : Window
    {
        private readonly TextBox nameTextBox;
        private readonly Button okButton;
        private DataStore dataStore;
        private Term term;
        private bool isInsert;
        private Language language;

        public GenericTermWindow()
        {
            Width = 420;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            StackPanel panel = new StackPanel { Margin = new Thickness(8) };
            nameTextBox = new TextBox { Name = "nameTextBox", Margin = new Thickness(0, 0, 0, 8) };
            panel.Children.Add(new Label { Content = "Term" });
            panel.Children.Add(nameTextBox);
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            okButton = new Button { Content = "OK", Width = 75, IsDefault = true, Margin = new Thickness(0, 0, 8, 0) };
            okButton.Click += (sender, e) => Accept();
            buttons.Children.Add(okButton);
            buttons.Children.Add(new Button { Content = "Cancel", Width = 75, IsCancel = true });
            panel.Children.Add(buttons);
            Content = panel;
        }

        /// <summary>
        /// The term the window wrote (the given one, or the one it added); null before OK on a new term.
        /// </summary>
        public Term EditingTerm { get; private set; }

        public bool Init(DataStore dataStore, Term term, bool isDuplicate = false, bool fromSuggestions = false, Language preferedLanguage = null,
            bool allowChangeClusters = false, bool readOnly = false)
        {
            this.dataStore = dataStore;
            this.term = term;
            this.language = preferedLanguage;
            isInsert = term == null || isDuplicate;
            EditingTerm = isInsert ? null : term;
            Title = WindowExtension.GetCurrentExeTitle();
            nameTextBox.Text = term != null ? term.Name : string.Empty;
            nameTextBox.IsReadOnly = readOnly;
            okButton.IsEnabled = !readOnly;
            return dataStore != null;
        }

        /// <summary>
        /// Writes the name into the term (adding the term when new) and closes with true; a blank name or a
        /// name another term has keeps the window open.
        /// </summary>
        private bool Accept()
        {
            string name = nameTextBox.Text.Trim();
            if (name.Length == 0)
            {
                return false;
            }
            SessionEngine engine = dataStore.Engine;
            Term other = engine.Terms.Values.FirstOrDefault(t => t != EditingTerm && t.State != CAKEElementState.Deleted
                && string.Compare(t.Name, name, StringComparison.CurrentCultureIgnoreCase) == 0);
            if (other != null)
            {
                MessageBox.Show(this, Properties.Resources.TERM_ALREADY_EXISTS, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            if (isInsert)
            {
                EditingTerm = engine.AddTerm(name, term != null && term.Kind != null ? term.Kind : engine.Unclassified_NounType);
                if (language != null)
                {
                    EditingTerm.Language = language;
                }
            }
            else
            {
                EditingTerm.Name = name;
                if (EditingTerm.State != CAKEElementState.NEW)
                {
                    EditingTerm.State = CAKEElementState.Modified;
                }
            }
            DialogResult = true;
            return true;
        }
    }
}
