using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Quarinor.Face;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// The connection to a requirements service reached over OSLC: its address and the project (service provider)
    /// to open. The connection string carries the address; the user's credentials are asked at login.
    /// </summary>
    public class OSLCConnectionDialog : SimpleConnectionWindow
    {
        private readonly TextBox serverTextBox;
        private readonly TextBox projectTextBox;

        public OSLCConnectionDialog()
        {
            serverTextBox = AddField("Service address");
            projectTextBox = AddField("Project");
        }

        public override string GetSelectedServerName => serverTextBox.Text.Trim();

        public override string GetSelectedProjectName => projectTextBox.Text.Trim();

        public override string GetSelectedProjectInternalCode => GetSelectedProjectName;

        public override string GetSelectedConnectionString => ConnectionParams.Format(new[] { new KeyValuePair<string, string>(ConnectionParams.DatabaseServer, GetSelectedServerName) });

        protected override bool Init(string rmsConnectionString, string projectInternalCode, string projectName, string userName, string password, string server)
        {
            string savedServer;
            serverTextBox.Text = ConnectionParams.Parse(rmsConnectionString).TryGetValue(ConnectionParams.DatabaseServer, out savedServer) ? savedServer : server ?? string.Empty;
            projectTextBox.Text = projectName ?? string.Empty;
            return true;
        }

        protected override string ValidateFields()
        {
            Uri address;
            if (!Uri.TryCreate(GetSelectedServerName, UriKind.Absolute, out address))
            {
                return "The service address must be an absolute address (http://...).";
            }
            return string.IsNullOrWhiteSpace(GetSelectedProjectName) ? "The connection needs a project." : null;
        }
    }
}
