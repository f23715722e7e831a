using System;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Quarinor.IndividualMetrics;

namespace Quarinor.Bll
{
    public partial class DataBaseManager
    {
        /// <summary>
        /// Opens the engine on the quality database: null with the reason in errorMessage when
        /// the database does not answer. The engine checks out the licence (a refusal throws the
        /// feature manager's LicenseException). connectionTimeout 0 keeps the factory's own.
        /// </summary>
        public static CAKEEngine ConnectEngine(ICakeConnections connectionFactory, int connectionTimeout, bool loadElements, Privara.Licensing.FeatureManager featureManager, ref string errorMessage)
        {
            if (connectionFactory == null)
            {
                errorMessage = "No connection to the quality database.";
                return null;
            }
            string error = null;
            if (!connectionFactory.CheckConnection(ref error))
            {
                errorMessage = error;
                return null;
            }
            return new CAKEEngine(loadElements, connectionFactory, featureManager);
        }

        /// <summary>
        /// Opens the engine and an indexer with the suitable indexer and retrieval configurations
        /// (their ids become the chosen ones; the configuration keeps its own sentence length), the term and rule groups and the ontology's
        /// spell-checker dictionary; null with the reason in errorMessage when the engine cannot open.
        /// </summary>
        public static Indexer ConnectIndexer(ICakeConnections connectionFactory, int connectionTimeout, ref byte indexerConfigurationId, ref byte retrievalConfigurationId, bool loadElements,
            object maximumSentenceLengthInTokensByConfiguration, ref CAKEEngine engine, ref CAKERetrieval retrieval, ref TermGroups termGroups, ref RuleGroups ruleGroups,
            ref Uri customSpellCheckerDictionaryUri, ref string errorMessage)
        {
            engine = ConnectEngine(connectionFactory, connectionTimeout, loadElements, null, ref errorMessage);
            if (engine == null)
            {
                return null;
            }
            IndexerConfiguration indexerConfiguration = GetSuitableIndexerConfiguration(engine, ref indexerConfigurationId);
            retrieval = GetSuitableRetrievalConfiguration(engine, ref retrievalConfigurationId);
            FixNewRetrievalConfigurationAIsNotToBeSaved(engine);
            Indexer indexer = new Indexer(engine, indexerConfiguration);
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            termGroups = new TermGroups(indexer);
            ruleGroups = new RuleGroups(engine);
            customSpellCheckerDictionaryUri = RefreshCustomOntologyDictionary(engine);
            return indexer;
        }
    }
}
