using System;
using Cake.Engine;
using Cake.Indexer;

namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private Vocabulary vocabulary;
        private ClarifierRulesRepository clarifierRules;
        private BigramStatisticsRepository bigramStatistics;
        private ClusterizationRepository clusterizationRepository;
        private AbcRepository abc;
        private DictionaryTagRepository dictionaryTag;

        /// <summary>
        /// The data store of a screen opened on an engine (and, where the screen has them, the retrieval and
        /// the indexer): no repository database. The engine is the session's engine (a <see cref="SessionEngine"/>).
        /// </summary>
        public DataStore(CAKEEngine engine, CAKERetrieval retrieval, Cake.Indexer.Indexer indexer, IndexerConfiguration indexerConfiguration, DateTime creationDateTime)
            : this(engine as SessionEngine, null)
        {
            Retrieval = retrieval;
            Indexer = indexer;
            IndexerConfiguration = indexerConfiguration;
            CreationDateTime = creationDateTime;
        }

        /// <summary>
        /// The retrieval over the engine (a field: callers pass it by reference).
        /// </summary>
        public CAKERetrieval Retrieval;

        public IndexerConfiguration IndexerConfiguration { get; private set; }

        public DateTime CreationDateTime { get; private set; }

        /// <summary>
        /// The thesaurus view of the engine's terms.
        /// </summary>
        public Vocabulary Vocabulary
        {
            get { return vocabulary ?? (vocabulary = new Vocabulary(Engine)); }
        }

        /// <summary>
        /// The engine's tagging rules.
        /// </summary>
        public ClarifierRulesRepository ClarifierRules
        {
            get { return clarifierRules ?? (clarifierRules = new ClarifierRulesRepository(Engine)); }
        }

        /// <summary>
        /// The engine's disambiguation bigrams.
        /// </summary>
        public BigramStatisticsRepository BigramStatistics
        {
            get { return bigramStatistics ?? (bigramStatistics = new BigramStatisticsRepository(Engine)); }
        }

        /// <summary>
        /// The engine's clusters.
        /// </summary>
        public ClusterizationRepository ClusterizationRepository
        {
            get { return clusterizationRepository ?? (clusterizationRepository = new ClusterizationRepository(Engine)); }
        }
    
        /// <summary>
        /// The engine's tokenization rules.
        /// </summary>
        public AbcRepository Abc
        {
            get { return abc ?? (abc = new AbcRepository(Engine)); }
        }
    
        /// <summary>
        /// The dictionary files imported into the engine's terms.
        /// </summary>
        public DictionaryTagRepository DictionaryTag
        {
            get { return dictionaryTag ?? (dictionaryTag = new DictionaryTagRepository(Engine)); }
        }
    }
}
