using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Quarinor.Face.Dng
{
    public partial class Database
    {
        /// <summary>
        /// The connection string that names this server (its password is kept apart); setting it changes only
        /// the project area and the folder mode that it names.
        /// </summary>
        public string ConnectionSource
        {
            get
            {
                var parameters = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(Face.ConnectionParams.Provider, "dng"),
                    new KeyValuePair<string, string>(Face.ConnectionParams.DatabaseServer, _serverRM),
                    new KeyValuePair<string, string>(Face.ConnectionParams.ProjectLogin, User),
                    new KeyValuePair<string, string>(Face.ConnectionParams.UseFolderMode, IsFolderMode.ToString()),
                };
                if (CurrentProjectArea != null)
                {
                    parameters.Add(new KeyValuePair<string, string>(Face.ConnectionParams.ProjectArea, CurrentProjectArea.Uri));
                }

                return Face.ConnectionParams.Format(parameters);
            }
            set
            {
                Dictionary<string, string> parameters = Face.ConnectionParams.Parse(value);
                string projectArea;
                if (parameters.TryGetValue(Face.ConnectionParams.ProjectArea, out projectArea))
                {
                    CurrentProjectArea = GetProjectAreaByUri(projectArea);
                }

                string folderMode;
                bool isFolderMode;
                if (parameters.TryGetValue(Face.ConnectionParams.UseFolderMode, out folderMode) && bool.TryParse(folderMode, out isFolderMode))
                {
                    IsFolderMode = isFolderMode;
                }
            }
        }

        public Dictionary<string, string> ConnectionParams
        {
            get { return Face.ConnectionParams.Parse(ConnectionSource); }
        }

        public string RmsConnectionSource
        {
            get
            {
                return ConnectionSource + Face.ConnectionParams.ParamSeparator + Face.ConnectionParams.UseActiveQualityDatabase + Face.ConnectionParams.KeyValueSeparator + UseActiveQualityDatabase
                    + Face.ConnectionParams.ParamSeparator + Face.ConnectionParams.CustomQualityDatabase + Face.ConnectionParams.KeyValueSeparator + CustomQualityDatabase;
            }
        }

        ReadOnlyCollection<IProject> IDatabase.Projects
        {
            get { return Projects.AsReadOnly(); }
        }

        public bool UseActiveQualityDatabase { get; set; } = true;

        public string CustomQualityDatabase { get; set; }

        public IProject GetProjectByCode(string code)
        {
            return Projects.FirstOrDefault(p => p.Code == code);
        }
    }
}
