using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Quarinor.Face.Authoring
{
    public partial class AuthoringDatabase
    {
        public Dictionary<string, string> ConnectionParams
        {
            get { return Face.ConnectionParams.Parse(ConnectionSource); }
        }

        public string RmsConnectionSource
        {
            get { return ConnectionSource; }
        }

        /// <summary>
        /// The projects the authoring client has passed in.
        /// </summary>
        public List<IProject> Projects { get; } = new List<IProject>();

        ReadOnlyCollection<IProject> IDatabase.Projects
        {
            get { return Projects.AsReadOnly(); }
        }

        public bool UseActiveQualityDatabase { get; set; } = true;

        public string CustomQualityDatabase { get; set; }

        /// <summary>
        /// The tool itself is not opened: the database is connected while the client holds it.
        /// </summary>
        public bool Connect()
        {
            IsConnected = true;
            return true;
        }

        public IProject GetProjectByCode(string code)
        {
            return Projects.FirstOrDefault(p => p.Code == code);
        }
    }
}
