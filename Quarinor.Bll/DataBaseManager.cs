using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.Indexer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quarinor.Bll
{
    /// <summary>
    /// The quality database of a session (reached through a connection factory, usually the
    /// engine's) with its repositories and the quality cache of the connected projects.
    /// </summary>
    public partial class DataBaseManager : IDisposable
    {
        private QualityDatabase _database;

        public DataBaseManager(ICakeConnections connectionFactory, byte indexerConfigurationId, byte retrievalConfigurationId)
        {
            _database = new QualityDatabase(connectionFactory);
            IndexerConfigurationId = indexerConfigurationId;
            RetrievalConfigurationId = retrievalConfigurationId;
            ProjectRepository = new ProjectRepository(_database);
            BlockRepository = new BlockRepository(_database);
            RequirementRepository = new RequirementRepository(_database, BlockRepository, ProjectRepository);
            QualityCacheRepository = new QualityCacheRepository(_database);
            IndividualMetricAssessmentRepository = new IndividualMetricAssessmentRepository(RequirementRepository);
            RequirementsAuthoringRepository = new RequirementsAuthoringRepository(this);
            QualityProjectRepository = new QualityProjectRepository(_database) { DatabaseManager = this };
        }

        public byte IndexerConfigurationId { get; }

        public byte RetrievalConfigurationId { get; }

        /// <summary>
        /// User the quality database is reached with
        /// </summary>
        public string DBUser => _database?.User;

        public ProjectRepository ProjectRepository { get; private set; }

        public BlockRepository BlockRepository { get; private set; }

        public RequirementRepository RequirementRepository { get; private set; }

        public QualityCacheRepository QualityCacheRepository { get; private set; }

        public IndividualMetricAssessmentRepository IndividualMetricAssessmentRepository { get; private set; }

        public RequirementsAuthoringRepository RequirementsAuthoringRepository { get; private set; }

        public QualityProjectRepository QualityProjectRepository { get; private set; }

        /// <summary>
        /// Quality cache of the connected projects, made by CreateQualityCacheForProjectFromDatabase
        /// </summary>
        public QualityCache ProjectQualityCache { get; private set; }

        public void CreateQualityCacheForProjectFromDatabase(List<ConnectedProjectsInfo> projects, bool verbose)
        {
            ProjectQualityCache = QualityCacheRepository.GetQualityCache(projects, verbose);
        }

        /// <summary>
        /// The indexer configuration with the given id, else a new default one; the id becomes the chosen one's.
        /// </summary>
        public static IndexerConfiguration GetSuitableIndexerConfiguration(CAKEEngine engine, ref byte indexerConfigurationId)
        {
            IndexerConfiguration configuration = IndexerConfiguration.Load(engine, indexerConfigurationId, out int errorCode);
            if (configuration == null)
            {
                configuration = new IndexerConfiguration(engine);
            }
            indexerConfigurationId = (byte)configuration.InternalCode;
            return configuration;
        }

        /// <summary>
        /// The retrieval of the engine with the given configuration id.
        /// </summary>
        public static CAKERetrieval GetSuitableRetrievalConfiguration(CAKEEngine engine, ref byte retrievalConfigurationId)
        {
            return new CAKERetrieval(engine, retrievalConfigurationId);
        }

        /// <summary>
        /// Keeps the retrieval configuration that creating an indexer may add to the engine from
        /// being saved. The engine in memory adds none, so there is nothing to discard.
        /// </summary>
        public static void FixNewRetrievalConfigurationAIsNotToBeSaved(CAKEEngine engine)
        {
        }

        /// <summary>
        /// Writes the engine's term names, one a line, as the custom spell-checker dictionary of
        /// the ontology (in the temporary folder) and gives its location.
        /// </summary>
        public static Uri RefreshCustomOntologyDictionary(CAKEEngine engine)
        {
            string path = Path.Combine(Path.GetTempPath(), String.Format("CustomOntologyDictionary_{0}.dic", System.Diagnostics.Process.GetCurrentProcess().Id));
            File.WriteAllLines(path, engine.Terms.Values.Select(t => t.Name).Where(n => !String.IsNullOrWhiteSpace(n)).Distinct().OrderBy(n => n, StringComparer.Ordinal));
            return new Uri(path);
        }

        public void Dispose()
        {
            RequirementsAuthoringRepository?.EndRequirement();
            ProjectQualityCache = null;
            _database = null;
        }
    }
}
