using System;
using System.Windows.Forms;

namespace Quarinor.Licensing
{
    /// <summary>
    /// Dialog where the user sets the SES (Quarinor) server's host and port, shown filled with the
    /// ones saved for the client.
    /// </summary>
    public class RatClientLicensingConfigurator : Form
    {
        private readonly TextBox serverTextBox = new TextBox { Left = 90, Top = 12, Width = 180 };
        private readonly NumericUpDown portUpDown = new NumericUpDown { Left = 90, Top = 42, Width = 90, Minimum = 1, Maximum = 65535 };

        public RatClientLicensingConfigurator()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(290, 110);
            Button okButton = new Button { Text = "OK", Left = 110, Top = 76, DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", Left = 195, Top = 76, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Server", Left = 12, Top = 15, Width = 70 }, serverTextBox,
                new Label { Text = "Port", Left = 12, Top = 45, Width = 70 }, portUpDown, okButton, cancelButton
            });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Titles the dialog and fills it with the saved server and port.
        /// </summary>
        public void Init(string title)
        {
            Text = title;
            string server = null;
            int port = 0;
            QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref server, ref port);
            serverTextBox.Text = server;
            portUpDown.Value = Math.Max(portUpDown.Minimum, Math.Min(portUpDown.Maximum, port));
        }

        public string GetServer()
        {
            return serverTextBox.Text.Trim();
        }

        public int GetPort()
        {
            return (int)portUpDown.Value;
        }
    }
}
