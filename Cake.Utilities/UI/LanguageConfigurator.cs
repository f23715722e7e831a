// Cake.Utilities: the working-language picker an empty repository is opened with: the languages listed, OK
// returns the chosen one's key in SelectedConfiguration.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Cake.Utilities
{
    public class LanguageConfigurator : Form
    {
        private readonly ListBox languagesListBox = new ListBox { Dock = DockStyle.Fill };
        private readonly Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
        private readonly Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };

        public LanguageConfigurator()
        {
            Text = WindowExtension.GetCurrentExeTitle();
            Size = new Size(300, 260);
            StartPosition = FormStartPosition.CenterScreen;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);
            Controls.Add(languagesListBox);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            okButton.Click += (s, e) => { if (languagesListBox.SelectedItem == null) DialogResult = DialogResult.None; };
        }

        /// <summary>
        /// Lists the languages (a dictionary of languages by key); with selectFirst the first one is chosen.
        /// </summary>
        public void Init(IDictionary languages, Icon icon, bool selectFirst)
        {
            if (icon != null)
            {
                Icon = icon;
            }
            languagesListBox.Items.Clear();
            foreach (DictionaryEntry language in languages)
            {
                languagesListBox.Items.Add(language);
            }
            languagesListBox.DisplayMember = "Value";
            if (selectFirst && languagesListBox.Items.Count > 0)
            {
                languagesListBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The key of the chosen language.
        /// </summary>
        public int SelectedConfiguration
        {
            get { return (int)((DictionaryEntry)languagesListBox.SelectedItem).Key; }
        }
    }
}
