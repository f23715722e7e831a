/*
 * Adds the selected database, project and module to a database-manager session. Subclasses set
 * them, and this class clears and releases them. ClearProjectAndModule and Disconnect both ignore
 * any error from the calls they make.
 */
using Cake.ConnectionFactory.Enums;
using Quarinor.Face;

namespace Quarinor.Bll.Services.Core.Sessions
{
    public abstract class FaceSession : DataBaseManagerSession
    {
        public IDatabase Database { get; protected set; }
        public IProject Project { get; protected set; }
        public IBlock Module { get; protected set; }

        public FaceSession(CAKEDBConnectionType dbType, string dbServer, string dbName, string dbUser, string dbPassword, bool useWindowsAuthentication, byte indexerConfigurationId, byte retrievalConfigurationId, object featureManager, string securityInformation, global::Core.Enums.RQSApp app)
            : base(dbType, dbServer, dbName, dbUser, dbPassword, useWindowsAuthentication, indexerConfigurationId, retrievalConfigurationId, featureManager, securityInformation, app)
        {
        }

        /// <summary>
        /// Clears the project and module selecteds
        /// </summary>
        public void ClearProjectAndModule()
        {
            Project = null;
            Module = null;

            // Passes the cleared selection to the authoring repository and refreshes special
            // sentences. Any failure, such as DataBaseManager still being null before Connect, is
            // ignored, and both properties stay null.
            try
            {
                DataBaseManager.RequirementsAuthoringRepository.InitProject(App, Project, false, false);
                DataBaseManager.RequirementsAuthoringRepository.InitBlock(Engine, Module, false);
                DataBaseManager.RequirementsAuthoringRepository.RefreshSpecialSentences(_indexer);
            }
            catch
            {
            }
        }

        public override void Disconnect()
        {
            // The base first releases the indexer, database manager and license lock. The project
            // is then closed and the database disconnected, and each is nulled even when its call
            // throws.
            base.Disconnect();

            if (Module != null)
            {
                Module = null;
            }

            if (Project != null)
            {
                try
                {
                    Project.Close();
                }
                catch
                {
                }

                Project = null;
            }

            if (Database != null)
            {
                try
                {
                    Database.Disconnect();
                }
                catch
                {
                }

                Database = null;
            }
        }
    }
}
