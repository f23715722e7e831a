using System.Collections.Generic;

namespace Quarinor.Face.Dng
{
    public partial class Database
    {
        /// <summary>
        /// A server named by a saved connection string: its server, authentication and global configuration
        /// URIs, the login (database login, else project login), password, consumer key and secret and the
        /// quality attributes; then the project area, folder mode and quality database that it names.
        /// </summary>
        public Database(string connectionSource)
            : this(Get(connectionSource, Face.ConnectionParams.DatabaseServer),
                   Get(connectionSource, Face.ConnectionParams.AuthURI),
                   Get(connectionSource, Face.ConnectionParams.GlobalConfigurationURI),
                   Get(connectionSource, Face.ConnectionParams.DatabaseLogin) ?? Get(connectionSource, Face.ConnectionParams.ProjectLogin),
                   Get(connectionSource, Face.ConnectionParams.DatabasePassword),
                   Get(connectionSource, Face.ConnectionParams.ConsumerKey),
                   Get(connectionSource, Face.ConnectionParams.ConsumerSecret),
                   Get(connectionSource, Face.ConnectionParams.AdditionalParameters),
                   true)
        {
            ConnectionSource = connectionSource;
            string projectArea = Get(connectionSource, Face.ConnectionParams.ProjectArea);
            if (projectArea != null)
            {
                CurrentProjectArea = new ProjectArea(projectArea, _serverRM + "/projects/" + projectArea, projectArea);
            }
            bool useActive;
            if (bool.TryParse(Get(connectionSource, Face.ConnectionParams.UseActiveQualityDatabase), out useActive))
            {
                UseActiveQualityDatabase = useActive;
            }
            CustomQualityDatabase = Get(connectionSource, Face.ConnectionParams.CustomQualityDatabase);
        }

        /// <summary>
        /// The project areas of the server, as last read.
        /// </summary>
        public List<ProjectArea> DngprojectAreas
        {
            get { return ProjectAreas; }
        }

        /// <summary>
        /// Makes ConnectionSource again from ConnectionParams, as the caller changed them.
        /// </summary>
        public void UpdateConnectionSource()
        {
            updatedConnectionSource = Face.ConnectionParams.Format(ConnectionParams);
        }

        private static string Get(string connectionSource, string key)
        {
            string value;
            return Face.ConnectionParams.Parse(connectionSource).TryGetValue(key, out value) ? value : null;
        }
    }
}
