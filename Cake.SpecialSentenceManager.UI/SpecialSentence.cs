using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cake.SpecialSentenceManager.UI
{
    /// <summary>
    /// The special-sentence editor: the sentence to keep under a special-sentence type, offered from a suggestion's
    /// text. OK is enabled while the sentence is not empty.
    /// </summary>
    public class SpecialSentence : Form
    {
        private readonly Label typeLabel = new Label();
        private readonly TextBox sentenceTextBox = new TextBox();
        private readonly Button acceptButton = new Button();
        private readonly Button cancelButton = new Button();
        private string suggestedSentence;

        public SpecialSentence()
        {
            Text = "Special sentence";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 130);
            typeLabel.SetBounds(12, 12, 436, 20);
            sentenceTextBox.SetBounds(12, 40, 436, 22);
            sentenceTextBox.TextChanged += (sender, e) => acceptButton.Enabled = Sentence.Length > 0;
            acceptButton.Text = "OK";
            acceptButton.DialogResult = DialogResult.OK;
            acceptButton.SetBounds(292, 90, 75, 26);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(373, 90, 75, 26);
            Controls.AddRange(new Control[] { typeLabel, sentenceTextBox, acceptButton, cancelButton });
            AcceptButton = acceptButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Shows the type's name (none when null) and offers the sentence; the icon, when given, is the form's.
        /// </summary>
        public void Init(string specialSentenceTypeName, string sentence, Icon icon)
        {
            typeLabel.Text = string.IsNullOrEmpty(specialSentenceTypeName) ? "Type: (none)" : "Type: " + specialSentenceTypeName;
            suggestedSentence = sentence ?? string.Empty;
            sentenceTextBox.Text = suggestedSentence;
            acceptButton.Enabled = Sentence.Length > 0;
            if (icon != null)
            {
                Icon = icon;
            }
        }

        /// <summary>
        /// The sentence as written, trimmed.
        /// </summary>
        public string Sentence
        {
            get { return sentenceTextBox.Text.Trim(); }
        }

        /// <summary>
        /// Whether the sentence was changed from the one offered.
        /// </summary>
        public bool ChangeSuggestion
        {
            get { return !string.Equals(Sentence, (suggestedSentence ?? string.Empty).Trim(), StringComparison.Ordinal); }
        }
    }
}
