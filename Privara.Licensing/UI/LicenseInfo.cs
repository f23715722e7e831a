using System.Collections.Generic;

namespace Privara.Licensing.UI
{
    /// <summary>
    /// Where the licences come from (a licence server, a licence folder, or both) and the licence
    /// level the user selected.
    /// </summary>
    public class LicenseInfo
    {
        public bool UseServer { get; set; }

        public string ServerName { get; set; }

        /// <summary>
        /// The server's port; empty uses the server's default port.
        /// </summary>
        public string Port { get; set; }

        public bool UseFile { get; set; }

        public string LicenseFolderPath { get; set; }

        public string SelectedLevelKey { get; set; }

        /// <summary>
        /// The licence source: "port@host" (or "@host" without a port) for the server, then the
        /// licence folder, joined by ';'. Empty when neither is used.
        /// </summary>
        public override string ToString()
        {
            List<string> sources = new List<string>();

            if (UseServer && !string.IsNullOrWhiteSpace(ServerName))
            {
                sources.Add(string.Format("{0}@{1}", string.IsNullOrWhiteSpace(Port) ? string.Empty : Port.Trim(), ServerName.Trim()));
            }

            if (UseFile && !string.IsNullOrWhiteSpace(LicenseFolderPath))
            {
                sources.Add(LicenseFolderPath.Trim());
            }

            return string.Join(";", sources);
        }
    }
}
