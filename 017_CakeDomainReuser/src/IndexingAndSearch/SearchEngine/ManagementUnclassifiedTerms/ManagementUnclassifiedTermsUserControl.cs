using System;
using System.Linq;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.IndexingAndSearch.SearchEngine.ManagementUnclassifiedTerms
{
    /// <summary>
    /// The unclassified terms' management (the main window's repository tab): the live terms whose tag is an
    /// unclassified one, and a term tag the selected ones are classified under.
    /// </summary>
    public class ManagementUnclassifiedTermsUserControl : UserControl
    {
        private readonly ListBox termsListBox;
        private readonly ComboBox termTagsComboBox;
        private DataStore dataStore;

        public ManagementUnclassifiedTermsUserControl()
        {
            termsListBox = new ListBox { Name = "termsListBox", Dock = DockStyle.Fill, SelectionMode = SelectionMode.MultiExtended, DisplayMember = "Name" };
            termTagsComboBox = new ComboBox { Name = "termTagsComboBox", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Description" };
            Button classifyButton = new Button { Name = "classifyButton", Text = "Classify", Dock = DockStyle.Right };
            classifyButton.Click += ClassifyButton_Click;
            Panel classifyPanel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            classifyPanel.Controls.Add(termTagsComboBox);
            classifyPanel.Controls.Add(classifyButton);
            Controls.Add(termsListBox);
            Controls.Add(classifyPanel);
        }

        public void Init(DataStore dataStore)
        {
            this.dataStore = dataStore;
            termTagsComboBox.Items.Clear();
            termTagsComboBox.Items.AddRange(dataStore.Engine.Term_Tags.Values
                .Where(tag => tag.State != CAKEElementState.Deleted && !tag.HasAnUnclassifiedTermTag)
                .OrderBy(tag => tag.Description, StringComparer.CurrentCultureIgnoreCase).Cast<object>().ToArray());
            LoadTerms();
        }

        private void LoadTerms()
        {
            termsListBox.Items.Clear();
            termsListBox.Items.AddRange(dataStore.Engine.Terms.Values
                .Where(term => term.State != CAKEElementState.Deleted && term.IsUnclassifiedTerm())
                .OrderBy(term => term.Name, StringComparer.CurrentCultureIgnoreCase).Cast<object>().ToArray());
        }

        private void ClassifyButton_Click(object sender, EventArgs e)
        {
            Term_Tag termTag = termTagsComboBox.SelectedItem as Term_Tag;
            if (dataStore == null || termTag == null)
            {
                return;
            }
            foreach (Term term in termsListBox.SelectedItems.Cast<Term>().ToList())
            {
                term.Kind = termTag;
                if (term.State != CAKEElementState.NEW)
                {
                    term.State = CAKEElementState.Modified;
                }
            }
            LoadTerms();
        }
    }
}
