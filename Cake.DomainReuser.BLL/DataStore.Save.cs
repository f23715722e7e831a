using System;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.Utilities;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        /// <summary>
        /// Raised when the examples of the patterns start to be processed: the status text and how many there are.
        /// </summary>
        public event CAKEEngine.ProcessStartedEventHandler PatternExamplesProcessStarted;

        /// <summary>
        /// Raised at each pattern example processed.
        /// </summary>
        public event EventHandler PatternExamplesProcessNextItem;

        /// <summary>
        /// Raised when the pattern examples are processed.
        /// </summary>
        public event EventHandler PatternExamplesProcessFinished;

        /// <summary>
        /// Saves the engine's changes and, with SaveAndFederateDatabases, takes the repository to each active federated
        /// database (opened, copied into and saved), reporting each through the engine's federation messages. True when
        /// the repository was saved.
        /// </summary>
        public bool Save(KMSavingMode mode, ref CFVerbose verbose)
        {
            FederatedConnectionVerbose federatedVerbose = null;
            Engine.SaveIncremental(mode, ref verbose, ref federatedVerbose);
            if (mode == KMSavingMode.SaveAndFederateDatabases)
            {
                foreach (FederatedDatabase database in Engine.FederatedDatabases)
                {
                    if (!database.Active)
                    {
                        continue;
                    }
                    Engine.OnFederationMessage(database.ToString());
                    CAKEConnectionData connectionData = new CAKEConnectionData
                    {
                        ConnectionType = database.ConnectionType,
                        Server = database.Server,
                        DataBase = database.DataBase,
                        User = database.User,
                        Password = database.Password,
                        UseWindowsAuthentication = database.UseWindowsAuthentication
                    };
                    CAKEEngine target;
                    CAKERetrieval retrieval;
                    IndexerConfiguration indexerConfiguration;
                    Cake.Indexer.Indexer indexer;
                    DateTime indexerCreationDateTime;
                    string errors;
                    RetrievalConfiguration retrievalConfiguration;
                    CreateCakeEngineAndLoad(connectionData, 0, 0, true, false, false, Engine, false, false, out target, out retrieval, out indexerConfiguration,
                        out indexer, out indexerCreationDateTime, out errors, out retrievalConfiguration, null);
                    if (target != null)
                    {
                        NotOntologySourceAndTargetCorrespondence correspondence = new NotOntologySourceAndTargetCorrespondence();
                        Engine.CopyTo_CompleteV18(target, false, false, ref correspondence);
                        target.Save(true);
                    }
                }
                Engine.OnFederationMessage(string.Empty);
            }
            return true;
        }
    }
}
