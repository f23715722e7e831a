/*
 * A modal dialog that lists saved web search engines by name and lets the user check the ones to
 * delete. Init fills the list from a dictionary's keys, and the caller reads SelectedBrowsers
 * after the dialog closes with OK.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Browsers
{
    /// <summary>
    /// The web search engines to delete, checked in the list of those kept; the
    /// thesaurus editor deletes them.
    /// </summary>
    public class DeleteBrowser : Form
    {
        /// <summary>
        /// CheckOnClick makes a single click toggle an entry instead of needing one click to select
        /// it and a second to check it.
        /// </summary>
        private readonly CheckedListBox browsersListBox = new CheckedListBox { Left = 12, Top = 12, Width = 300, Height = 160, CheckOnClick = true, Name = "browsersListBox" };
        /// <summary>
        /// Each button's DialogResult closes the modal dialog with that result, so neither needs a
        /// click handler.
        /// </summary>
        private readonly Button acceptButton = new Button { Text = "OK", Left = 156, Top = 182, Width = 75, DialogResult = DialogResult.OK };
        private readonly Button cancelButton = new Button { Text = "Cancel", Left = 237, Top = 182, Width = 75, DialogResult = DialogResult.Cancel };

        public DeleteBrowser()
        {
            Text = "Delete search engines";
            ClientSize = new System.Drawing.Size(325, 218);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(browsersListBox);
            Controls.Add(acceptButton);
            Controls.Add(cancelButton);
            // Enter triggers OK and Esc triggers Cancel.
            AcceptButton = acceptButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The engines' names checked.
        /// </summary>
        public List<string> SelectedBrowsers
        {
            // The cast holds because Init adds only string keys.
            get { return browsersListBox.CheckedItems.Cast<string>().ToList(); }
        }

        public void Init(SortedDictionary<string, string> browsers)
        {
            // The list is cleared first, so calling Init again replaces the entries instead of
            // adding to them.
            browsersListBox.Items.Clear();
            // A null dictionary gives an empty list; names come in the dictionary's sorted key
            // order, and the values are not used.
            foreach (string name in (browsers ?? new SortedDictionary<string, string>()).Keys)
            {
                browsersListBox.Items.Add(name);
            }
        }
    }
}
