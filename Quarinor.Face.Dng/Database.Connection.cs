/*
 * Builds the connection string of a database server from its server, user, folder mode and
 * selected project area, and parses one back. ConnectionSource builds the string from the current
 * state unless a stored string is present. Its setter applies only the project area and folder
 * mode, and clears both cached values. ConnectionParams parses the current ConnectionSource once
 * and keeps that dictionary until the next set. RmsConnectionSource appends the quality-database
 * choice to ConnectionSource.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Quarinor.Face.Dng
{
    public partial class Database
    {
        /// <summary>
        /// Cache filled the first time ConnectionParams is read, and cleared by the
        /// ConnectionSource setter.
        /// </summary>
        private Dictionary<string, string> connectionParams;

        /// <summary>
        /// When not null, this string is returned as ConnectionSource in place of the one built
        /// from the current state.
        /// </summary>
        private string updatedConnectionSource;

        /// <summary>
        /// The connection string that names this server (its password is kept apart), or the one that
        /// UpdateConnectionSource made from ConnectionParams; setting it changes only the project area and
        /// the folder mode that it names.
        /// </summary>
        public string ConnectionSource
        {
            get
            {
                if (updatedConnectionSource != null)
                {
                    return updatedConnectionSource;
                }

                // The Face. prefix is needed because ConnectionParams alone would name the
                // property of this class rather than the helper.
                var parameters = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(Face.ConnectionParams.Provider, "dng"),
                    new KeyValuePair<string, string>(Face.ConnectionParams.DatabaseServer, _serverRM),
                    new KeyValuePair<string, string>(Face.ConnectionParams.ProjectLogin, User),
                    new KeyValuePair<string, string>(Face.ConnectionParams.UseFolderMode, IsFolderMode.ToString()),
                };
                // The ProjectArea pair is added only when a project area is selected, so a
                // connection string built before a selection carries no area.
                if (CurrentProjectArea != null)
                {
                    parameters.Add(new KeyValuePair<string, string>(Face.ConnectionParams.ProjectArea, CurrentProjectArea.Uri));
                }

                return Face.ConnectionParams.Format(parameters);
            }
            set
            {
                // Both caches are cleared first, so later reads of ConnectionSource and
                // ConnectionParams reflect the area and mode set below.
                updatedConnectionSource = null;
                connectionParams = null;
                Dictionary<string, string> parameters = Face.ConnectionParams.Parse(value);
                string projectArea;
                if (parameters.TryGetValue(Face.ConnectionParams.ProjectArea, out projectArea))
                {
                    CurrentProjectArea = GetProjectAreaByUri(projectArea);
                }

                string folderMode;
                bool isFolderMode;
                // A missing or non-boolean UseFolderMode value leaves IsFolderMode as it was.
                // Every key other than these two is ignored.
                if (parameters.TryGetValue(Face.ConnectionParams.UseFolderMode, out folderMode) && bool.TryParse(folderMode, out isFolderMode))
                {
                    IsFolderMode = isFolderMode;
                }
            }
        }

        /// <summary>
        /// The parameters of ConnectionSource, held so that a caller can change them before UpdateConnectionSource.
        /// </summary>
        public Dictionary<string, string> ConnectionParams
        {
            // Returns the same dictionary instance until the next set, so edits a caller makes to
            // it are kept.
            get { return connectionParams ?? (connectionParams = Face.ConnectionParams.Parse(ConnectionSource)); }
        }

        public string RmsConnectionSource
        {
            get
            {
                // For example, with the defaults the result ends with the UseActiveQualityDatabase
                // key set to "True", followed by the CustomQualityDatabase key with an empty
                // value, since a null string concatenates as empty.
                return ConnectionSource + Face.ConnectionParams.ParamSeparator + Face.ConnectionParams.UseActiveQualityDatabase + Face.ConnectionParams.KeyValueSeparator + UseActiveQualityDatabase
                    + Face.ConnectionParams.ParamSeparator + Face.ConnectionParams.CustomQualityDatabase + Face.ConnectionParams.KeyValueSeparator + CustomQualityDatabase;
            }
        }

        ReadOnlyCollection<IProject> IDatabase.Projects
        {
            // AsReadOnly wraps the list without copying it, so later changes to Projects show
            // through the returned collection.
            get { return Projects.AsReadOnly(); }
        }

        public bool UseActiveQualityDatabase { get; set; } = true;

        public string CustomQualityDatabase { get; set; }

        /// <summary>
        /// Compares codes with ordinal, case-sensitive equality and returns null when no project
        /// has the code.
        /// </summary>
        public IProject GetProjectByCode(string code)
        {
            return Projects.FirstOrDefault(p => p.Code == code);
        }
    }
}
