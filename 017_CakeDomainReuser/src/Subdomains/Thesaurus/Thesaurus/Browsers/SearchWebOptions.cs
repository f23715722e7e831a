using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Browsers
{
    /// <summary>
    /// What a term's web search takes besides the term: its children,
    /// parents and synonyms, kept with the thesaurus' settings when accepted.
    /// </summary>
    public class SearchWebOptions : Form
    {
        private readonly CheckBox childrenCheckBox = new CheckBox { Text = "Include children", Left = 12, Top = 12, Width = 200, Name = "childrenCheckBox" };
        private readonly CheckBox parentsCheckBox = new CheckBox { Text = "Include parents", Left = 12, Top = 38, Width = 200, Name = "parentsCheckBox" };
        private readonly CheckBox synonymsCheckBox = new CheckBox { Text = "Include synonyms", Left = 12, Top = 64, Width = 200, Name = "synonymsCheckBox" };
        private readonly Button acceptButton = new Button { Text = "OK", Left = 56, Top = 98, Width = 75, Name = "acceptButton" };
        private readonly Button cancelButton = new Button { Text = "Cancel", Left = 137, Top = 98, Width = 75, DialogResult = DialogResult.Cancel };
        private ThesaurusWebSearchOptions options;

        public SearchWebOptions()
        {
            Text = "Web search options";
            ClientSize = new System.Drawing.Size(225, 134);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.AddRange(new Control[] { childrenCheckBox, parentsCheckBox, synonymsCheckBox, acceptButton, cancelButton });
            AcceptButton = acceptButton;
            CancelButton = cancelButton;
            acceptButton.Click += (sender, e) => Accept();
        }

        public void Init(DataStore dataStore)
        {
            options = new ThesaurusWebSearchOptions(GenericLog.GetTooltipSettingsFromTermFileName());
            childrenCheckBox.Checked = options.IncludeChildren;
            parentsCheckBox.Checked = options.IncludeParents;
            synonymsCheckBox.Checked = options.IncludeSynonyms;
        }

        private void Accept()
        {
            options.IncludeChildren = childrenCheckBox.Checked;
            options.IncludeParents = parentsCheckBox.Checked;
            options.IncludeSynonyms = synonymsCheckBox.Checked;
            options.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
