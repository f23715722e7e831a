using System;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// What the saved connections grid asks its owner for before it connects: the user, password,
    /// validation mode, server and domain of the requirements tool.
    /// </summary>
    public class GetCredentialsArgs : EventArgs
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public int ValidationMode { get; set; }

        public string Server { get; set; }

        public string Domain { get; set; }
    }
}
