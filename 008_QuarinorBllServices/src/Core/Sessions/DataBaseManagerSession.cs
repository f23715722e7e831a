/*
 * Connects a database-backed session and builds on it the indexing, retrieval, term and rule
 * grouping, spell checking and ontology services the session needs, then tears them down again.
 * The constructor stores the indexer and retrieval configuration ids. Connect requires both ids,
 * opens the base connection, builds a DataBaseManager on its own connection factory and derives
 * the other services from the engine in a fixed order. Disconnect releases everything Connect
 * created, plus any extra license lock taken by EnsureLicenseLocked. Dispose clears the ids, so a
 * later Connect returns false. AdminRights asks the license server each time it is read.
 */
using Cake.ConnectionFactory;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Cake.DomainReuser.Libraries;
using Cake.Engine;
using Cake.EngineManagement;
using Cake.IConnectionFactory;
using Cake.Indexer;
using Quarinor.IndividualMetrics;
using Ralleno.NET.Processor.Requirements;
using Privara.Licensing;
using Privara.Licensing.PrivaraLicenses;
using Quarinor.Bll.Services;
using System;
using System.Reflection;
using Quarinor.Licensing;
using Quarinor.Licensing.Server;
using Cake.Utilities;
using Core.Enums;
using Quarinor.Bll.Services.Core.Errors;

namespace Quarinor.Bll.Services.Core.Sessions
{
    public abstract class DataBaseManagerSession : BaseCakeSession
    {
        /// <summary>
        /// License lock for the other application, taken by EnsureLicenseLocked when the requested
        /// app differs from the session's own; Disconnect disposes and clears it.
        /// </summary>
        protected FeatureManager _auxiliarFeatureManager;
        protected string _rmsUser = null;
        protected Uri _customSpellCheckerDictionary;
        protected Indexer _indexer;
        /// <summary>
        /// Nullable so Dispose can clear them; Connect returns false while either one is null.
        /// </summary>
        protected byte? _indexerConfigurationId;
        protected string _logfileWorkingProcess;
        protected CAKERetrieval _retrieval;
        protected byte? _retrievalConfigurationId;
        protected RuleGroups _ruleGroups;
        protected TermGroups _termGroups;
        protected CorrectnessProcessor _correctnessProcessor;

        protected internal RQSApp App { get; private set; }
        /// <summary>
        /// True when the session was created for RAT; EnsureLicenseLocked compares it with the app
        /// it is asked about.
        /// </summary>
        protected internal bool IsRAT { get { return App == RQSApp.RAT; } }

        private int _ontologyType;
        /// <summary>
        /// Starts false, so the first Connect writes the ontology configuration; afterwards it
        /// holds the value the repository reports back.
        /// </summary>
        private bool _useOntology = false;

        public string LicenseUsed { get; set; }
        /// <summary>
        /// Returns false when the server at the configured host and port is not running. Otherwise
        /// it asks whether _rmsUser holds the admin policy, and it also returns false when that
        /// check gives any non-blank reason, which is logged first.
        /// </summary>
        public bool AdminRights
        {
            get
            {
                bool adminRights = false;

                if (LicenseChecker.IsQuarinorServerRunning(Settings.Instance.Server_Settings.Server_Hostname, Settings.Instance.Server_Settings.Server_Port))
                {
                    var reason = string.Empty;
                    LicenseChecker.CheckPolicy(Settings.Instance.Server_Settings.Server_Hostname, Settings.Instance.Server_Settings.Server_Port, _rmsUser, Policies.AdminRightsPolicy, out adminRights, out reason);
                    if (!string.IsNullOrWhiteSpace(reason))
                    {
                        LogV15.GetInstance().WriteEntry(reason);
                        adminRights = false;
                    }
                }

                return adminRights;
            }
        }

        public DataBaseManager DataBaseManager { get; private set; }

        /// <summary>
        /// The ids are non-nullable parameters, so a new session has both set, and Connect can
        /// proceed until Dispose clears them.
        /// </summary>
        public DataBaseManagerSession(CAKEDBConnectionType dbType, string dbServer, string dbName, string dbUser, string dbPassword, bool useWindowsAuthentication, byte indexerConfigurationId, byte retrievalConfigurationId, object featureManager, string securityInformation, RQSApp app)
            : base(dbType, dbServer, dbName, dbUser, dbPassword, useWindowsAuthentication, featureManager, securityInformation)
        {
            _indexerConfigurationId = indexerConfigurationId;
            _retrievalConfigurationId = retrievalConfigurationId;
            _correctnessProcessor = new CorrectnessProcessor();
            App = app;
        }

        /// <summary>
        /// Returns true when the requested license can be used: an extra lock already exists, or
        /// app matches the session's own (RAT with RAT, QUARINOR with a non-RAT session). In the
        /// two cross cases it locks the other app's full license on a new FeatureManager, stores it
        /// and returns false for that call, so the next call returns true. Any other combination
        /// returns false and locks nothing.
        /// </summary>
        public bool EnsureLicenseLocked(RQSApp app)
        {
            bool tryToCreateLicense = false;

            if (_auxiliarFeatureManager != null)
                tryToCreateLicense = true;

            else if (IsRAT && app == RQSApp.RAT)
                tryToCreateLicense = true;

            else if (!IsRAT && app == RQSApp.QUARINOR)
                tryToCreateLicense = true;

            else if (IsRAT && app == RQSApp.QUARINOR)
            {
                var featureManager = Privara.Licensing.FeatureManager.CreateNew();

                // Lock version: the engine's global license version if set, otherwise the version
                // string of this session's assembly, otherwise none.
                if (string.IsNullOrWhiteSpace(CAKEEngine.GlobalLicenseVersion))
                {
                    if (Assembly.GetExecutingAssembly() != null)
                    {
                        var model = Privara.Licensing.FeatureManager.Global.GetVersionString(this.GetType().Assembly);
                        featureManager.Lock(Licenses.FullQuarinorLicense.Key, model);
                    }
                    else
                        featureManager.Lock(Licenses.FullQuarinorLicense.Key);
                }
                else
                    featureManager.Lock(Licenses.FullQuarinorLicense.Key, CAKEEngine.GlobalLicenseVersion);
                // Kept only once locked: a refused lock is asked again at the next request.
                _auxiliarFeatureManager = featureManager;
            }
            else if (!IsRAT && app == RQSApp.RAT)
            {
                var featureManager = Privara.Licensing.FeatureManager.CreateNew();

                // Same version choice as the QUARINOR branch, but for the full RAT license.
                if (string.IsNullOrWhiteSpace(CAKEEngine.GlobalLicenseVersion))
                {
                    if (Assembly.GetExecutingAssembly() != null)
                    {
                        var model = Privara.Licensing.FeatureManager.Global.GetVersionString(this.GetType().Assembly);
                        featureManager.Lock(Licenses.FullRatLicense.Key, model);
                    }
                    else
                        featureManager.Lock(Licenses.FullRatLicense.Key);
                }
                else
                    featureManager.Lock(Licenses.FullRatLicense.Key, CAKEEngine.GlobalLicenseVersion);
                _auxiliarFeatureManager = featureManager;
            }

            return tryToCreateLicense;
        }

        /// <summary>
        /// Returns the base result only when both configuration ids are set; otherwise it returns
        /// false and leaves the base's error outputs as they are. After a successful base connect
        /// it builds the services, and any exception there yields false, errorType -1 and the
        /// exception's message.
        /// </summary>
        public override bool Connect(out int errorType, out string errorMessage)
        {
            bool result = false;

            result = base.Connect(out errorType, out errorMessage);

            if (_indexerConfigurationId != null && _retrievalConfigurationId != null)
            {
                if (result == true)
                {
                    try
                    {
                        var exceptionMessage = string.Empty;

                        // Second connection factory for the DataBaseManager, built from the same
                        // credentials the base connection used.
                        ICakeConnections factory = Factory.CreateFactory(this.DbType, this.DbServer, this.DbName, this.DbUser, this.DbPassword, this.UseWindowsAuthentication, string.Empty, ref exceptionMessage, false, false);
                        DataBaseManager = new DataBaseManager(factory, _indexerConfigurationId.Value, _retrievalConfigurationId.Value);

                        _logfileWorkingProcess = GenericLog.GetInstance().GetLogPath();

                        var configurationSetting = string.Empty;

                        // The engine's working language is set before the knowledge load and
                        // configuration lookups that follow run on the same engine.
                        var language = Language.GetLanguageWithRules(this.Engine, ref configurationSetting);

                        Engine.WorkingLanguage = language;
                        LibrariesUserControl_v17.LoadKnowledgeFromKnowledgeInterfaces(this.Engine, null);

                        // Local copies go by ref to the lookups below, which may replace them with
                        // another suitable id; the fields keep the requested values.
                        byte indexerConfigurationId = 0;
                        byte retrievalConfigurationId = 0;

                        if (_indexerConfigurationId.HasValue)
                            indexerConfigurationId = _indexerConfigurationId.Value;

                        if (_retrievalConfigurationId.HasValue)
                            retrievalConfigurationId = _retrievalConfigurationId.Value;

                        var indexerConfiguration = Bll.DataBaseManager.GetSuitableIndexerConfiguration(Engine, ref indexerConfigurationId);
                        _retrieval = Bll.DataBaseManager.GetSuitableRetrievalConfiguration(Engine, ref retrievalConfigurationId);
                        Bll.DataBaseManager.FixNewRetrievalConfigurationAIsNotToBeSaved(this.Engine);

                        // The indexer is built from the chosen configuration. It is set to log as
                        // BLL and given all indexable patterns before the shared spell checker is
                        // fetched for it.
                        _indexer = new Indexer(this.Engine, indexerConfiguration);

                        _indexer.IndexerConfiguration.Log_Type = Log_TypeV6.BLL;
                        
                        _indexer.RefreshPatternsTreeWithAllIndexablePatterns();
                        DevExpressSpellChecker.GetOrCreateSharedSpellChecker(_indexer);

                        if (Engine != null)
                        {
                            // Enables the ontology with the repository's JC artifact type, then
                            // reads the stored setting back into _useOntology and _ontologyType;
                            // once that read gives true, later connects skip the write.
                            _ontologyType = _indexer.Repository.DomainArtifactType.JC;
                            if (!_useOntology)
                            {
                                this.DataBaseManager.SystemConfigurationRepository.SetOntologyConfig(true, _ontologyType);
                                this.DataBaseManager.SystemConfigurationRepository.GetOntologyConfig(out _useOntology, out _ontologyType);
                            }
                        }
                        _termGroups = new Quarinor.IndividualMetrics.TermGroups(_indexer);
                        _ruleGroups = new Quarinor.IndividualMetrics.RuleGroups(this.Engine);
                        // The dictionary is refreshed first, so the URI copied next is read after
                        // the refresh.
                        this.DataBaseManager.RequirementsAuthoringRepository.RefreshCustomDictionary(this.Engine);
                        _customSpellCheckerDictionary = this.DataBaseManager.RequirementsAuthoringRepository.OntologyDictionaryUri;

                        // Replaces the base's message with the text mapped from errorType, so
                        // success still carries the message for the base's code.
                        errorMessage = ErrorMessage.GetErrorMessage((ErrorCode)errorType);
                    }
                    catch (Exception ex)
                    {
                        errorType = -1;
                        errorMessage = ex.Message;
                        result = false;
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Closes the base connection first, then disposes and nulls each object Connect built,
        /// ending with the extra license lock. Nulling lets a second call skip them and lets a
        /// later EnsureLicenseLocked take a fresh lock.
        /// </summary>
        public override void Disconnect()
        {
            base.Disconnect();

            if (_retrieval != null)
            {
                _retrieval.Dispose();
                _retrieval = null;
            }

            if (_indexer != null)
            {
                _indexer.Dispose();
                _indexer = null;
            }

            if (_termGroups != null)
            {
                _termGroups.Dispose();
                _termGroups = null;
            }

            if (_ruleGroups != null)
            {
                _ruleGroups.Dispose();
                _ruleGroups = null;
            }

            if (_customSpellCheckerDictionary != null)
            {
                _customSpellCheckerDictionary = null;
            }

            if (DataBaseManager != null)
            {
                DataBaseManager.Dispose();
                DataBaseManager = null;
            }

            if (_auxiliarFeatureManager != null)
            {
                _auxiliarFeatureManager.Dispose();
                _auxiliarFeatureManager = null;
            }
        }

        /// <summary>
        /// Clearing the ids after the base dispose makes any later Connect return false once its
        /// base call finishes.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _indexerConfigurationId = null;
            _retrievalConfigurationId = null;
        }

        public override bool UseReload
        {
            get
            {
                return false;
            }
        }
    }
}
