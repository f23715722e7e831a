using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Browsers
{
    /// <summary>
    /// A web search engine added to the thesaurus' search menu: a name
    /// and the address a term's search is appended to, kept in the web search engines' file.
    /// </summary>
    public class AddBrowser : Form
    {
        public delegate void AddNewBrowserEventHandler(string nombre);

        /// <summary>
        /// Raised with the engine's name once it is kept.
        /// </summary>
        public event AddNewBrowserEventHandler addNewBrowser;

        private readonly TextBox nameTextBox = new TextBox { Left = 100, Top = 12, Width = 260, Name = "nameTextBox" };
        private readonly TextBox addressTextBox = new TextBox { Left = 100, Top = 42, Width = 260, Name = "addressTextBox" };
        private readonly Button acceptButton = new Button { Text = "OK", Left = 204, Top = 76, Width = 75, Name = "acceptButton" };
        private readonly Button cancelButton = new Button { Text = "Cancel", Left = 285, Top = 76, Width = 75, DialogResult = DialogResult.Cancel };

        public AddBrowser()
        {
            Text = "Add search engine";
            ClientSize = new System.Drawing.Size(375, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Name", Left = 12, Top = 15, Width = 85 });
            Controls.Add(nameTextBox);
            Controls.Add(new Label { Text = "Address", Left = 12, Top = 45, Width = 85 });
            Controls.Add(addressTextBox);
            Controls.Add(acceptButton);
            Controls.Add(cancelButton);
            AcceptButton = acceptButton;
            CancelButton = cancelButton;
            acceptButton.Click += (sender, e) => Accept();
        }

        public void Init(DataStore dataStore)
        {
            nameTextBox.Clear();
            addressTextBox.Clear();
        }

        /// <summary>
        /// Keeps the engine when it has a name, no '=' in it, and an address; a name kept already takes the new address.
        /// </summary>
        private bool Accept()
        {
            string name = nameTextBox.Text.Trim();
            string address = addressTextBox.Text.Trim();
            if (name.Length == 0 || name.Contains("=") || address.Length == 0)
            {
                return false;
            }
            TooltipSettings.SetSetting(GenericLog.GetWebBrowserFileName(), name, address);
            addNewBrowser?.Invoke(name);
            DialogResult = DialogResult.OK;
            return true;
        }
    }
}
