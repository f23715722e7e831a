using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// The term editor's management marks: whether the term is kept in step with its repository, the user's
    /// three flags and whether it has been revised.
    /// </summary>
    public class TermManagementInfoControl : UserControl
    {
        private readonly CheckBox synchronizeCheckBox = new CheckBox { Content = "Synchronize" };
        private readonly CheckBox flag1CheckBox = new CheckBox { Content = "Flag 1" };
        private readonly CheckBox flag2CheckBox = new CheckBox { Content = "Flag 2" };
        private readonly CheckBox flag3CheckBox = new CheckBox { Content = "Flag 3" };
        private readonly CheckBox revisedCheckBox = new CheckBox { Content = "Revised" };

        public TermManagementInfoControl()
        {
            StackPanel panel = new StackPanel();
            foreach (CheckBox checkBox in new[] { synchronizeCheckBox, flag1CheckBox, flag2CheckBox, flag3CheckBox, revisedCheckBox })
            {
                panel.Children.Add(checkBox);
            }
            Content = panel;
        }

        public bool? Synchronize
        {
            get { return synchronizeCheckBox.IsChecked; }
        }

        public bool? Flag1
        {
            get { return flag1CheckBox.IsChecked; }
        }

        public bool? Flag2
        {
            get { return flag2CheckBox.IsChecked; }
        }

        public bool? Flag3
        {
            get { return flag3CheckBox.IsChecked; }
        }

        public bool? Revised
        {
            get { return revisedCheckBox.IsChecked; }
        }

        /// <summary>
        /// Shows the term's marks; a new term starts with all of them unset.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm)
        {
            synchronizeCheckBox.IsChecked = term != null && term.Synchronize;
            flag1CheckBox.IsChecked = term != null && term.Flag1;
            flag2CheckBox.IsChecked = term != null && term.Flag2;
            flag3CheckBox.IsChecked = term != null && term.Flag3;
            revisedCheckBox.IsChecked = term != null && term.Revised;
            return true;
        }

        /// <summary>
        /// Shows the term's flags; read-only (or opened from the suggestions) they cannot be changed.
        /// </summary>
        public bool Init(DataStore dataStore, Term term, bool isInsert, int withoutNewTerm, bool isReadOnly, bool fromSuggestions)
        {
            IsEnabled = !isReadOnly && !fromSuggestions;
            return Init(dataStore, term, isInsert, withoutNewTerm);
        }
    }
}
