using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.IO;
using Cake.Utilities;
using Garravik.RmsConnectionManager;
using Quarinor.Authoring.Library.Enums;

namespace Quarinor.Authoring.Library.Client.Excel
{
    /// <summary>
    /// AutoDual makes COM generate a dual interface from the class's public members, and
    /// ComVisible(true) makes the type visible to COM. Adding, removing or reordering public
    /// members therefore changes the interface that COM callers bind to.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class ExcelLauncher
    {
        #region Members

        /// <summary>
        /// Guards every LogV15 progress entry in this class. It starts false and no code in this
        /// class assigns it, so the step-by-step log lines are written only if this initial value
        /// is changed.
        /// </summary>
        private static bool VerboseMode = false;

        /// <summary>
        /// License level del plugin de RAT.
        /// </summary>
        internal static Privara.Licensing.UI.LicenseLevel DefaultLLevel = Privara.Licensing.PrivaraLicenses.Licenses.FullRatLicense;
        /// <summary>
        /// Static, so the level chosen by ReadLicenseLevelConfig is shared by every launcher
        /// instance in the process. It starts at DefaultLLevel and falls back to it when the
        /// configured key matches no known licence.
        /// </summary>
        private static Privara.Licensing.UI.LicenseLevel llevel = DefaultLLevel;

        /// <summary>
        /// A single processor instance shared statically by all launchers. StartAuthoring passes it
        /// to SaveEditingRequirementQuality during first-call setup.
        /// </summary>
        private static Ralleno.NET.Processor.Requirements.CorrectnessProcessor correctnessProcessor =
            new Ralleno.NET.Processor.Requirements.CorrectnessProcessor();

        private const string deactivateSC = "_";
        /// <summary>
        /// Format for the block code when isWord is false: module "Sheet1" becomes "Sheet1$". The
        /// formatted name also keys _iBlocks, so StartAuthoring and ChangeMetricsSetBaseline must
        /// format it the same way to reach the same cached block.
        /// </summary>
        private const string codeCharacter = "{0}$";

        #region RAT Engine Object Members
        /// <summary>
        /// The engine objects below are filled by reference inside
        /// RATConnectionHelper.CreateIndexerAndDbManager and live until ClearSemanticEngine
        /// disposes them. The code tests them for null to decide whether to rebuild: _engine in
        /// StartAuthoring's later-call path and in ChangeMetricsSetBaseline, _dbManager before any
        /// quality work.
        /// </summary>
        private Quarinor.Bll.DataBaseManager _dbManager;
        private Cake.Indexer.Indexer _indexer;
        private Cake.Engine.CAKEEngine _engine;
        private Cake.Engine.CAKERetrieval _retrieval;
        private IndividualMetrics.TermGroups _termGroups;
        private IndividualMetrics.RuleGroups _ruleGroups;
        private Uri _customSpellCheckerDictionaryUri;
        #endregion

        #region RAT Connection Strings Members

        private const string DoorsConnectionStringClientFormat = "provider=doors;DatabaseServer={0}@{1};ProjectLogin={2};ProjectPassword={3};version={4};additionalParameters={5}";
        /// <summary>
        /// Connection source written into the authoring database. For example, databaseName "Book1"
        /// with the Rhapsody enum value formats to "DatabaseName=Book1;type=Rhapsody".
        /// </summary>
        private const string ConnectionSourceOfficePlugin = "DatabaseName={0};type={1}";

        #endregion


        #region RAT Window Object Members

        /// <summary>
        /// Only one edition window is kept at a time. StartAuthoring disposes the previous window
        /// before creating the next, and ClearSemanticEngine disposes it too.
        /// </summary>
        private Rqs.RequirementsEdition._2_Edition.RequirementEditionWindow _editionWindow;
        #endregion

        #region RAT Requirement Properties Members

        /// <summary>
        /// Starts true so the first StartAuthoring call runs the full setup. It is set false after
        /// that setup, and set back to true when the licence server cannot be reached at the start
        /// of a call.
        /// </summary>
        private bool _firstCall = true;
        /// <summary>
        /// Built only in the first-call path of StartAuthoring. Later calls pass this same session
        /// object to the edition window, so it stays null until a first call gets as far as the
        /// window step.
        /// </summary>
        private QuarinorSessionData _rqsSessionData;
        /// <summary>
        /// Starts true and becomes false only when the edition window closes with an accepted
        /// result. Early returns and caught exceptions leave whatever value the previous call set.
        /// </summary>
        private bool _isCancel = true;
        /// <summary>
        /// Blocks cached by module full name (see codeCharacter). Each module gets one
        /// AuthoringBlock per launcher, which is reused on later calls and shared with
        /// ChangeMetricsSetBaseline.
        /// </summary>
        private Dictionary<string, Face.Authoring.AuthoringBlock> _iBlocks = new Dictionary<string, Face.Authoring.AuthoringBlock>();
        private Face.Authoring.AuthoringDatabase _iDatabase;
        private Face.Authoring.AuthoringProject _iProject;
        private Face.Authoring.AuthoringBlock _iBlock;
        /// <summary>
        /// The requirement being edited. Later StartAuthoring calls pass the previous one to
        /// InitRequirement before replacing it, so they depend on an earlier call having set it.
        /// </summary>
        private Face.Authoring.AuthoringRequirement _editingRequirement;

        /// <summary>
        /// Requirements loaded into the block next to the edited one. StartAuthoring keys them by
        /// work product URI and AddOtherBlockRequirement keys them by requirement ID. The
        /// first-call path clears this dictionary, while later calls add every value in it to the
        /// block.
        /// </summary>
        private Dictionary<string, Face.Authoring.AuthoringRequirement> myBlockRequirements =
            new Dictionary<string, Face.Authoring.AuthoringRequirement>();

        // second field is the ID
        private Dictionary<string, Tuple<string, string>> myBlockRequirementsCandidate =
            new Dictionary<string, Tuple<string, string>>();

        #endregion

        #region RAT Metric Properties Members


        /// <summary>
        /// Quality results copied from the scored requirement when the edition window is accepted:
        /// level name, date, description, and the level id as text. They keep their previous values
        /// when the dialog is cancelled.
        /// </summary>
        private string _qualityAttributeValue;
        private DateTime _qualityDateAttributeValue;

        private string _qualityDescriptionAttributeValue;

        private string _qualityAbsoluteValueAttributeValue;

        /// <summary>
        /// Level names filled by GetQualityLevelNames whenever StartAuthoring creates the engine
        /// objects. The public setters let a caller change them between calls, until the next
        /// engine creation overwrites them.
        /// </summary>
        private string _metricValueNameHigh;
        private string _metricValueNameMedium;
        private string _metricValueNameLow;

        /// <summary>
        /// Emptied at the start of each StartAuthoring call, then set to the passed idRequirement,
        /// or to a new GUID string when that argument is blank or whitespace.
        /// </summary>
        private string _RequirementID;
        #endregion

        /// <summary>
        /// GetQualityLevelNames fills these through out parameters: first the lower limits for
        /// high, medium and low, then the upper limits. The argument order in those calls must stay
        /// in step with these fields.
        /// </summary>
        private double? _highValueLowerLimit;
        private double? _highValueUpperLimit;
        private double? _mediumValueLowerLimit;
        private double? _mediumValueUpperLimit;
        private double? _lowValueLowerLimit;
        private double? _lowValueUpperLimit;
        private double? _weightedAverageMaxValue;
        private double? _weightedAverageMinValue;

        #region Construction

        /// <summary>
        /// Selects between two paths. True keeps the module name as passed, keeps the Word database
        /// type, loads only the edited requirement and opens the window with
        /// InitRequirementWindow4Rhapsody. False appends "$" to the module name, switches the
        /// database type to Rhapsody, loads candidate and indexed requirements, and opens the
        /// window with Init.
        /// </summary>
        public bool isWord { get; set; }

        public string metricValueNameHigh
        {
            get { return _metricValueNameHigh; }
            set { _metricValueNameHigh = value; }
        }

        public string metricValueNameMedium
        {
            get { return _metricValueNameMedium; }
            set { _metricValueNameMedium = value; }
        }

        public string metricValueNameLow
        {
            get { return _metricValueNameLow; }
            set { _metricValueNameLow = value; }
        }

        public string qualityAttributeValue
        {
            get { return _qualityAttributeValue; }
        }

        public DateTime qualityDateAttributeValue
        {
            get { return _qualityDateAttributeValue; }
        }

        public string qualityDescriptionAttributeValue
        {
            get { return _qualityDescriptionAttributeValue; }
        }

        public string qualityAbsoluteValueAttributeValue
        {
            get { return _qualityAbsoluteValueAttributeValue; }
        }

        public string RequirementID
        {
            get { return _RequirementID; }
        }

        /// <summary>
        /// After an accepted dialog this holds the edition window's formatted text, which may be
        /// RTF. Otherwise it holds the original requirement text.
        /// </summary>
        public string NewRequirement { get; set; }
        /// <summary>
        /// Plain-text view of NewRequirement. RTF content is converted and trimmed, other text is
        /// returned unchanged, and null or empty gives an empty string.
        /// </summary>
        public string NewRequirementNotRTF
        {
            get
            {
                return RtfToString(NewRequirement);
            }
        }


        #endregion

        internal static Privara.Licensing.UI.LicenseLevel LLevel
        {
            get { return llevel; }
            set { llevel = value; }
        }

        /// <summary>
        /// True only when a level is set and its key equals the full licence key. With the default
        /// level left unchanged this holds. StartAuthoring copies the value into the session data.
        /// </summary>
        internal static bool IsCCCLicensed
        {
            get { return LLevel != null && LLevel.Key == Privara.Licensing.PrivaraLicenses.Licenses.FullRatLicense.Key; }
        }

        /// <summary>
        /// Public, so a caller can set it to true to make the next StartAuthoring call redo the
        /// full setup.
        /// </summary>
        public bool FirstCall
        {
            get { return _firstCall; }
            set { _firstCall = value; }
        }

        public bool IsCancel
        {
            get { return _isCancel; }
            set { _isCancel = value; }
        }

        /// <summary>
        /// Version of the assembly that contains this class, read again on every access.
        /// </summary>
        internal Version AssemblyVersion
        {
            get
            {
                System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                return currentAssembly.GetName().Version;
            }
        }

        #endregion

        #region Metric Properties

        public double? HighValueLowerLimit
        {
            get { return _highValueLowerLimit; }
            set { _highValueLowerLimit = value; }
        }

        public double? HighValueUpperLimit
        {
            get { return _highValueUpperLimit; }
            set { _highValueUpperLimit = value; }
        }

        public double? MediumValueLowerLimit
        {
            get { return _mediumValueLowerLimit; }
            set { _mediumValueLowerLimit = value; }
        }

        public double? MediumValueUpperLimit
        {
            get { return _mediumValueUpperLimit; }
            set { _mediumValueUpperLimit = value; }
        }

        public double? LowValueLowerLimit
        {
            get { return _lowValueLowerLimit; }
            set { _lowValueLowerLimit = value; }
        }

        public double? LowValueUpperLimit
        {
            get { return _lowValueUpperLimit; }
            set { _lowValueUpperLimit = value; }
        }

        public double? WeightedAverageMaxValue
        {
            get { return _weightedAverageMaxValue; }
            set { _weightedAverageMaxValue = value; }
        }

        public double? WeightedAverageMinValue
        {
            get { return _weightedAverageMinValue; }
            set { _weightedAverageMinValue = value; }
        }

        /// <summary>
        /// The properties ending in 1 read and write the same fields as the ones above, so setting
        /// either name changes both.
        /// </summary>
        public double? HighValueLowerLimit1
        {
            get { return _highValueLowerLimit; }
            set { _highValueLowerLimit = value; }
        }

        public double? HighValueUpperLimit1
        {
            get { return _highValueUpperLimit; }
            set { _highValueUpperLimit = value; }
        }

        public double? MediumValueLowerLimit1
        {
            get { return _mediumValueLowerLimit; }
            set { _mediumValueLowerLimit = value; }
        }

        public double? MediumValueUpperLimit1
        {
            get { return _mediumValueUpperLimit; }
            set { _mediumValueUpperLimit = value; }
        }

        public double? LowValueLowerLimit1
        {
            get { return _lowValueLowerLimit; }
            set { _lowValueLowerLimit = value; }
        }

        public double? LowValueUpperLimit1
        {
            get { return _lowValueUpperLimit; }
            set { _lowValueUpperLimit = value; }
        }

        public double? WeightedAverageMaxValue1
        {
            get { return _weightedAverageMaxValue; }
            set { _weightedAverageMaxValue = value; }
        }

        public double? WeightedAverageMinValue1
        {
            get { return _weightedAverageMinValue; }
            set { _weightedAverageMinValue = value; }
        }

        #region LauncherRequirement


        /// <summary>
        /// Candidates a caller supplies before StartAuthoring, used only when isWord is false. Each
        /// key becomes the candidate's work product URI and its key in myBlockRequirements. Item1
        /// is its ID (a new GUID when blank) and Item2 is its text. An entry whose key equals the
        /// editing requirement's URI, ignoring case, is skipped.
        /// </summary>
        public Dictionary<string, Tuple<string, string>> BlockRequirementsCandidate
        {
            get { return myBlockRequirementsCandidate; }
            set { myBlockRequirementsCandidate = value; }
        }

        #endregion

        #endregion

        #region Construction & Initialization

        /// <summary>
        /// Calls WindowExtension.GetCurrentExeTitle once and discards the result. The same call
        /// supplies the caption of every message box in this class.
        /// </summary>
        public ExcelLauncher()
        {
            WindowExtension.GetCurrentExeTitle();
        }

        /// <summary>
        /// Passes the engine fields by reference so RATConnectionHelper can create and store them,
        /// and passes CloseSplashAndDoEvents so the helper can close the splash. The optional
        /// arguments default to the SQL Server database type with no explicit server, and every
        /// caller in this class uses those defaults.
        /// </summary>
        private bool CreateIndexerAndDbManager(bool showGUI, bool isTesting, out bool cancel, 
                                        Quarinor.Licensing.Server.QuarinorDbType _dbType = Quarinor.Licensing.Server.QuarinorDbType.SQLServer,
            string _dbServer = null, string _dbName = "", string _dbUser = "", string _dbPassword = "", string _securityInformation = "")
        {

            return RATConnectionHelper.CreateIndexerAndDbManager(
                this, VerboseMode, showGUI, isTesting, LLevel, CloseSplashAndDoEvents, ref _dbManager, ref _indexer, ref _engine, ref _retrieval,
                ref _termGroups, ref _ruleGroups, ref _customSpellCheckerDictionaryUri, out cancel, _dbType, _dbServer, _dbName,
                _dbUser, _dbPassword, _securityInformation);
        }

        #endregion

        #region IQuarinorOfficeAuthoringClientLauncher Members


        /// <summary>
        /// Edits one requirement. It verifies the licence server, prepares the authoring objects,
        /// makes sure the engine objects and block metrics exist, shows the edition window modally,
        /// and stores the outcome in NewRequirement, the quality properties and IsCancel. Any call
        /// made while FirstCall is true runs the full setup, and later calls reuse the project and
        /// session data from it. Errors are logged and shown as a generic message rather than
        /// thrown, and the splash is closed on every exit.
        /// </summary>
        public void StartAuthoring(string databaseName, string projectName, string moduleName, string requirement, string Title,
                                   string idRequirement = "")
        {

            // Collects the requirements loaded into the block on this call. The finally block
            // empties it on every exit.
            List<Face.IRequirement> listIRequirements = new List<Face.IRequirement>();
            try
            {
                // Cleared up front so an early return does not expose an ID from an earlier call.
                _RequirementID = string.Empty;

                string serverName = string.Empty;

                int doorsPort = 0;
                // Reads the licence server name and port from the client configuration. The server
                // must answer before anything else is built.
                Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref serverName, ref doorsPort);
                if (!Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(serverName, doorsPort))
                {
                    System.Windows.MessageBox.Show(string.Format(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                            CONNECTION_COULD_NOT_BE_MADE_FORMAT, doorsPort, serverName),
                        WindowExtension.GetCurrentExeTitle(),
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);

                    // Setting FirstCall back to true makes the next call redo the full setup once
                    // the server can be reached.
                    FirstCall = true;
                    return;
                }

                string moduleFullName = moduleName;

                // For example, moduleName "Sheet1" becomes "Sheet1$" when isWord is false, and
                // that name is the key into the block cache.
                if ( isWord == false)
                {
                   moduleFullName = string.Format(codeCharacter, moduleName);
                }

                // Runs on every call, before the branch on FirstCall.
                Bll.SystemConfigurationBL.CheckCustomDictionaries();

                bool isCancel;

                if (FirstCall)
                {
                    if (VerboseMode)
                    {
                        Cake.Utilities.LogV15.GetInstance().WriteEntry("Starting StartAuthoring ...");
                    }

                    Quarinor.Bll.SystemConfigurationBL.CheckCustomDictionaries();

                    this.ShowSplashAndDoEvents(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                        SPLASH_READING_FLEX_INFO);

                    if (VerboseMode)
                    {
                        Cake.Utilities.LogV15.GetInstance().WriteEntry("Before getting license info (RQS Server port@host)");
                    }

                    // Reads the same server name and port again. The later connectivity check and
                    // parameter request use the values from this read.
                    Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref serverName, ref doorsPort);

                    if (VerboseMode)
                    {
                        Cake.Utilities.LogV15.GetInstance().WriteEntry("End getting license info (RQS Server port@host)");
                    }

                    if (VerboseMode)
                    {
                        Cake.Utilities.LogV15.GetInstance().WriteEntry("1- Before building IDatabase, IProject, IBlock");
                    }

                    this.SetSplashScreenStatus(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                        SPLASH_LOADING_DATABASE_PROJECT);

                    // AuthorDatabase
                    if (_iDatabase == null)
                    {
                        // The database object is created once per launcher, and the constructor
                        // flag depends on isWord. The name, server, connection source and type set
                        // just below overwrite its fields on every first-call pass.
                        if (isWord)
                        {
                            _iDatabase = new Face.Authoring.AuthoringDatabase(Face.Enums.DatabaseType.Word, databaseName, databaseName, string.Empty,
                                                             string.Empty, string.Empty, true, false);
                        }
                        else
                        {
                            _iDatabase = new Face.Authoring.AuthoringDatabase(Face.Enums.DatabaseType.Word, databaseName, databaseName, string.Empty,
                                                            string.Empty, string.Empty, false, false);
                        }
                    }
                    _iDatabase.Name = databaseName;
                    _iDatabase.Server = databaseName;
                    // The type set here also goes into the connection source text. With
                    // databaseName "Book1" and isWord false, the source becomes
                    // "DatabaseName=Book1;type=Rhapsody".
                    if (isWord)
                    {
                        _iDatabase.ConnectionSource = string.Format(ConnectionSourceOfficePlugin, databaseName,
                                                               Face.Enums.DatabaseType.Word);
                        _iDatabase.Type = Face.Enums.DatabaseType.Word;
                    }
                    else
                    {
                        _iDatabase.ConnectionSource = string.Format(ConnectionSourceOfficePlugin, databaseName,
                                                               Face.Enums.DatabaseType.Rhapsody);
                        _iDatabase.Type = Face.Enums.DatabaseType.Rhapsody;

                    }

                    // AuthorProject

                    string projectUri = string.Empty;

                    // The project URI is simply the project name as passed.
                    projectUri = projectName;

                    // The project is created only once, like the database. A later first-call pass
                    // with a different projectName keeps the first project object, which is
                    // renamed below only when isWord is false.
                    if (_iProject == null)
                    {
                        _iProject = new Face.Authoring.AuthoringProject(_iDatabase, string.Empty, projectName, projectUri,
                                                         null,true, true, true, true, true);
                    }

                    if ( ! isWord )
                    {
                        string externalProjectCode = string.Empty;

                        // Path.Combine throws on illegal path characters. In that case the
                        // exception is logged and the plain project URI becomes the code, so the
                        // project still gets renamed. For example, "C:\Data" and "Book.xlsx"
                        // combine to "C:\Data\Book.xlsx".
                        try
                        {
                            externalProjectCode = System.IO.Path.Combine(databaseName, projectUri);
                        }
                        catch (Exception exx)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteException(exx);
                            externalProjectCode = projectUri;
                        }

                        _iProject.ChangeNameAndCodeForRhapsody(externalProjectCode, projectName);
                    }

                    // AuthorBlock
                    if (!_iBlocks.ContainsKey(moduleFullName))
                    {
                        // New blocks are cached under the formatted name. The same lookup appears
                        // in the later-call branch and in ChangeMetricsSetBaseline.
                        _iBlocks.Add(moduleFullName, new Face.Authoring.AuthoringBlock(_iProject, moduleFullName, moduleName,string.Empty, 
                                                                        string.Empty, string.Empty, false, true, true, true, true, true,true, false));
                        _iBlock = _iBlocks[moduleFullName];
                    }
                    else
                    {
                        _iBlock = _iBlocks[moduleFullName];
                    }

                    // Registers the block with the project on every first-call pass, whether the
                    // block is new or came from the cache.
                    _iProject.AddModule(_iBlock);

                    if (VerboseMode)
                    {
                        Cake.Utilities.LogV15.GetInstance().WriteEntry("End 1");
                    }


                    // IWorkproductInformation / IRequirement
                    if (VerboseMode)
                    {
                        Cake.Utilities.LogV15.GetInstance().WriteEntry("2- Before building IWorkproductInformation");
                    }
                        // A zero target is used for both the edited requirement and every
                        // candidate built below.
                        int target = 0;

                        // A blank or whitespace idRequirement gets a new GUID, so two calls made
                        // without an ID never share a requirement identity.
                        if (string.IsNullOrWhiteSpace(idRequirement)) 
                        {
                            _RequirementID = System.Guid.NewGuid().ToString();
                        }
                        else
                        {
                            _RequirementID = idRequirement;
                        }

                        // The block and the local index are both emptied first, so requirements
                        // from an earlier call do not mix with this one's.
                        _iBlock.ClearBlockRequirements();

                        myBlockRequirements.Clear();

                        // ArtefactURI
                        string fakeId = string.Format("file:///{0};{1};{2}",
                            System.IO.Path.Combine(databaseName, projectName),
                            moduleName, _RequirementID);

                        _editingRequirement = new Face.Authoring.AuthoringRequirement(
                            _iBlock, string.Empty, _RequirementID, string.Empty, string.Empty, fakeId,
                            string.Empty, requirement, target,
                            DateTime.Now, DateTime.Now,
                            string.Empty, string.Empty, string.Empty, null, string.Empty, null, null);

                        if (!isWord)
                        {
                            // The null-conditional count makes a null or empty candidate
                            // dictionary skip the loop.
                            if (BlockRequirementsCandidate?.Count > 0)
                            {
                                foreach (var br in BlockRequirementsCandidate)
                                {
                                    // The case-insensitive comparison stops the editing
                                    // requirement's own URI from being added a second time as a
                                    // candidate.
                                    if (string.Compare(br.Key, fakeId, true) != 0)
                                    {
                                        string id = br.Value.Item1;

                                        // A candidate without an ID gets a new GUID so it can
                                        // still be built and stored.
                                        if (string.IsNullOrWhiteSpace(id))
                                        {
                                            id = System.Guid.NewGuid().ToString();
                                        }

                                        Face.Authoring.AuthoringRequirement cand =
                                           new Face.Authoring.AuthoringRequirement(
                                             _iBlock, string.Empty, id, string.Empty, string.Empty, 
                                             string.Empty,  // Artifact URI, don't fake it, we have the real URI
                                             string.Empty,
                                             br.Value.Item2, target,
                                             DateTime.Now, DateTime.Now,
                                             string.Empty, string.Empty, string.Empty, null, string.Empty, null, null);

                                        // the real URI is kept as the work product URI
                                        cand.WorkProductUri = br.Key;

                                        // fill normal index for repository and fast access
                                        myBlockRequirements.Add(cand.WorkProductUri, cand);

                                        listIRequirements.Add(cand);

                                    }
                                }
                            }

                            // The editing requirement is indexed by its constructed URI after the
                            // candidates. A later call with the same database, project, module and
                            // ID finds it here.
                            myBlockRequirements?.Add(fakeId, _editingRequirement);
                        }


                        // On this path the edited requirement is added last, after any candidates.
                        listIRequirements.Add(_editingRequirement);

                        _iBlock.AddBlockRequirements(listIRequirements);

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("End 2");
                        }

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("6- Checking connectivity with RQS Server");
                        }

                        // From here on, isCancel receives the result of each step in turn. It is
                        // only written to the log and nothing branches on it.
                        this.SetSplashScreenStatus(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                            SPLASH_CHECKING_RQS_SERVER);
                        // The RQS Server connectivity is checked
                        isCancel =
                            Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(serverName, doorsPort);
                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("6- End with result " + isCancel);
                        }

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("3- Getting quality db connection parameters");
                        }

                        string commandParameter = string.Empty;

                        this.SetSplashScreenStatus(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                            SPLASH_GETTING_QUALITY_DB_PARAMETERS);

                        // The returned parameters supply the licence source and timeout used just
                        // below, and the connection ID that is later stored in the session data.
                        Quarinor.Licensing.RqsParameters rqsParams = null;
                        isCancel =
                            Quarinor.Licensing.LicenseChecker.GetRqsParameters(serverName, doorsPort, ref rqsParams);

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("3- End with result " + isCancel);
                        }

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("3.1- Before License Set");
                        }

                        commandParameter = rqsParams.FlexLmLicenseSource;
                        int? flexlmTimeout = rqsParams.FlexLmTimeout;

                        // The licence source and the disabled heartbeat are set first. The engine
                        // then receives the current level key and this assembly's version string.
                        // All of this happens before the engine objects are created further down.
                        Privara.Licensing.FeatureManager.SetLicenseSource(commandParameter, flexlmTimeout);

                        Privara.Licensing.FeatureManager.Global.SetHeartbeatDisabled();

                        string versionString = Privara.Licensing.FeatureManager.Global.GetVersionString(this.GetType().Assembly);

                        Cake.Engine.CAKEEngine.SetGlobalLicenseInfo(LLevel.Key, versionString);

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("End 3.1- End License Set");
                        }

                        // These locals are out targets for SaveEditingRequirementQuality, and
                        // their values are not read afterwards.
                        string metricValueNamesAdditionalInfo = null;
                        DateTime metricValueNamesModificationDate = DateTime.MinValue;
                        int metricValueNamesUser = 0;
                        string metricValueNamesFilterExpression = null;
                        double metricValueNamesFilterOperatorResult = 0.0;
                        bool manualModifyIgnore = false;

                        this.SetSplashScreenStatus(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                            SPLASH_LOADING_ENGINE);
                        // The return value and the cancel flag are ignored here. Whether creation
                        // worked is judged only by _dbManager being non-null on the next line.
                        this.CreateIndexerAndDbManager(false, false, out manualModifyIgnore);

                        // When _dbManager is null, the quality step and the window are skipped and
                        // the call still ends with FirstCall set false. The next call then takes
                        // the later-call path, which retries creation only while _engine is null.
                        if (_dbManager != null)
                        {
                            // Fills the level names and band limits that callers read through the
                            // public properties.
                            _dbManager.QualityRepository.GetQualityLevelNames(
                                out _metricValueNameHigh, out _metricValueNameMedium, out _metricValueNameLow,
                                out _highValueLowerLimit, out _mediumValueLowerLimit, out _lowValueLowerLimit,
                                out _highValueUpperLimit, out _mediumValueUpperLimit, out _lowValueUpperLimit);


                                Cake.Engine.Pattern selectedPattern = null;
                                Cake.Engine.Pattern_Group selectedPatternGroup = null;
                                bool saveMetricValueNames = true;
                                Cake.Engine.User metricValueNamesUser2 = null;
                                int metricValueNamesUser2Id = 0;
                                Face.Authoring.AuthoringPattern iPattern = null;
                                Face.Authoring.AuthoringPatternGroup iPatternGroup = null;
                                string metricValueNamesUserString = null;

                                // Initialises the project, the block and the editing requirement
                                // in that order, then hands over the term and rule groups. All of
                                // this comes before the metrics check, which reads the block row.
                                isCancel = _dbManager.RequirementsAuthoringRepository.InitProject(Core.Enums.RQSApp.
                                    RequirementsAnalyzerPlugin, _iProject, false);
                                isCancel = _dbManager.RequirementsAuthoringRepository.InitBlock(_engine, this._iBlock, true);
                                isCancel = _dbManager.RequirementsAuthoringRepository.InitRequirement(
                                    _engine, this._editingRequirement, null, true);
                                _dbManager.RequirementsAuthoringRepository.SetTermGroupsAndRuleGroups(_termGroups, _ruleGroups);
                                // Without metrics the call returns here with FirstCall still true,
                                // so the next call repeats this whole setup. The finally block
                                // still closes the splash.
                                if (!this.HasBlockMetrics(this._iBlock, false))
                                {
                                    return;
                                }
                                // Saves quality for the requirement text passed in. No pattern or
                                // pattern group is selected, and saveMetricValueNames is true.
                                isCancel = _dbManager.RequirementsAuthoringRepository.SaveEditingRequirementQuality(
                                    _indexer, _retrieval, string.Empty, requirement, selectedPatternGroup, selectedPattern,
                                    saveMetricValueNames, string.Empty, out metricValueNamesUser2, correctnessProcessor,
                                    out metricValueNamesUser2Id, iPatternGroup, iPattern, out metricValueNamesUserString,
                                    out metricValueNamesAdditionalInfo, out metricValueNamesModificationDate, out metricValueNamesUser,
                                    out metricValueNamesFilterExpression, out metricValueNamesFilterOperatorResult);

                                // Wraps the editing requirement in a quality requirement marked
                                // Modified. After the dialog closes, its IRequirement supplies the
                                // quality level, date, description and level id.
                                Bll.IRequirementQuality bllReq = _dbManager.RequirementsAuthoringRepository.
                                    BuildQualityRequirementFromIWorkproductInformation(
                                    ref _indexer, ref _retrieval, _editingRequirement, _dbManager.RequirementsAuthoringRepository.Block, null, null,
                                    Cake.Utilities.State.Modified);

                                string loggedUser = string.Empty;
                                // If the Windows identity cannot be read, the error is logged and
                                // the user name stays empty instead of ending the call.
                                try
                                {
                                    loggedUser = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

                                }
                                catch (Exception ex)
                                {
                                    LogV15.GetInstance().WriteException(ex);
                                }
                                // The session carries the project, the database manager, the user
                                // name and the RQS connection ID. It is built only here and reused
                                // by later calls.
                                _rqsSessionData = new QuarinorSessionData(
                                    Cake.Engine.RequirementManagementSystem.RequirementManagerOfficePlugin, "",
                                    _iProject, _dbManager, "", loggedUser,
                                    string.Empty,
                                    false, "", "", rqsParams.RqsDbConnectionId);

                                _rqsSessionData.RatAsPlugin = true;
                                _rqsSessionData.IsCCCVersionLicensed = IsCCCLicensed;

                                // Open the edition requirement form
                                if (VerboseMode)
                                {
                                    Cake.Utilities.LogV15.GetInstance().WriteEntry("3- Before creating _editionWindow");
                                }

                                // Only one edition window exists at a time. The old one is
                                // disposed and a garbage collection is forced before the new
                                // window is created.
                                if (this._editionWindow != null)
                                {
                                    this._editionWindow.Dispose();
                                    this._editionWindow = null;

                                    // Para forzarlo y que el programa se vaya liberando de la memoria
                                    GC.Collect();
                                }
                                this._editionWindow = new Rqs.RequirementsEdition._2_Edition.RequirementEditionWindow();
                                if (VerboseMode)
                                {
                                    Cake.Utilities.LogV15.GetInstance().WriteEntry("End 3");
                                }

                                if (VerboseMode)
                                {
                                    Cake.Utilities.LogV15.GetInstance().WriteEntry("4- Before _editionWindow.Init");
                                }

                                // isWord selects which initialiser to call. Both receive the same
                                // engine objects, quality requirement, session data and title.
                                if ( this.isWord )
                                {
                                    isCancel = this._editionWindow.InitRequirementWindow4Rhapsody(
                                                true, this._indexer, this._retrieval, this._dbManager,
                                                this._termGroups, this._ruleGroups,
                                                bllReq, null,
                                                this._rqsSessionData,
                                                string.Empty,
                                                    false, true, true,
                                                null, false, false, Title);  
                                }
                                else
                                {
                                    isCancel = this._editionWindow.Init(
                                                true, true, this._indexer, this._retrieval, this._dbManager,
                                                this._termGroups, this._ruleGroups,
                                                bllReq, null,
                                                this._rqsSessionData,
                                                string.Empty,
                                                    false, true, true,
                                                null, false, false, Title);
                                }

                                if (VerboseMode)
                                {
                                    Cake.Utilities.LogV15.GetInstance().WriteEntry("End 4 => " + isCancel );
                                }

                                if (VerboseMode)
                                {
                                    Cake.Utilities.LogV15.GetInstance().WriteEntry("4- Before ShowDialog");
                                }
                                bool? diagRes = null;
                            // The splash is closed before the modal dialog opens so it does not
                            // cover the window. ShowDialog blocks until the user closes the
                            // window.
                            CloseSplashAndDoEvents();
                            diagRes = this._editionWindow.ShowDialog();
                                if (VerboseMode)
                                {
                                    Cake.Utilities.LogV15.GetInstance().WriteEntry("End 5 => " + diagRes.ToString());
                                }

                                // Only an explicit true result counts as acceptance. False or null
                                // restores the original text and sets IsCancel to true.
                                if (diagRes != null && diagRes.Value == true)
                                {
                                    NewRequirement = _editionWindow.GetCurrentFormattedText();
                                    _qualityAttributeValue = bllReq.IRequirement.QualityLevelName;
                                    _qualityDateAttributeValue = bllReq.IRequirement.QualityDate;
                                    _qualityDescriptionAttributeValue = bllReq.IRequirement.QualityDescription;
                                    // The quality level id is stored in its string form; for
                                    // example, 3 becomes "3".
                                    _qualityAbsoluteValueAttributeValue = bllReq.IRequirement.QualityLevelId.ToString();

                                    this._isCancel = false;
                                }
                                else
                                {
                                    NewRequirement = requirement;
                                    this._isCancel = true;
                                }

                        }

                        // Reached whenever the metrics check did not return early, even if the
                        // window never opened, so later calls go to the branch below.
                        this.FirstCall = false;
                }
                else
                {
                    // Later calls reuse the project and session data from the first call. They
                    // look up or create the block for this module and rebuild the engine objects
                    // only if those were cleared.
                    this.ShowSplashAndDoEvents(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                        SPLASH_LOADING_DATABASE_PROJECT);

                    // AuthorBlock
                    if (!_iBlocks.ContainsKey(moduleFullName))
                    {
                        _iBlocks.Add(moduleFullName, new Face.Authoring.AuthoringBlock(_iProject, moduleFullName, moduleName, string.Empty, 
                                                                        string.Empty, string.Empty, false,true, true, true, true, true, true, false));
                        _iBlock = _iBlocks[moduleFullName];
                    }
                    else
                    {
                        _iBlock = _iBlocks[moduleFullName];
                    }

                    // _engine is null after ClearSemanticEngine or ChangeSesServerParameters, so a
                    // reset engine is recreated here, and the level names and limits are reloaded
                    // with it.
                    if (_engine == null)
                    {
                        bool manualModifyIgnore = false;
                        this.CreateIndexerAndDbManager(false, false, out manualModifyIgnore);

                        if (_dbManager != null)
                        {
                            _dbManager.QualityRepository.GetQualityLevelNames(
                                out _metricValueNameHigh, out _metricValueNameMedium, out _metricValueNameLow,
                                out _highValueLowerLimit, out _mediumValueLowerLimit, out _lowValueLowerLimit,
                                out _highValueUpperLimit, out _mediumValueUpperLimit, out _lowValueUpperLimit);
                        }
                    }


                    // InitRequirement still receives the editing requirement left from the
                    // previous call. This call's requirement is chosen further down.
                    if (_dbManager != null)
                    {
                        isCancel = _dbManager.RequirementsAuthoringRepository.InitProject(Core.Enums.RQSApp.
                                    RequirementsAnalyzerPlugin, _iProject, false);

                        isCancel = _dbManager.RequirementsAuthoringRepository.InitBlock(_engine, this._iBlock, true);
                        isCancel = _dbManager.RequirementsAuthoringRepository.InitRequirement(
                            _engine, this._editingRequirement, null, true);

                        // As on the first call, a block without metrics that the user does not fix
                        // ends the call here.
                        if (!this.HasBlockMetrics(this._iBlock, false))
                        {
                            return;
                        }

                        // Same ID rule as the first call: a blank ID gets a new GUID.
                        if (string.IsNullOrWhiteSpace(idRequirement))
                        {
                            _RequirementID = System.Guid.NewGuid().ToString();
                        }
                        else
                        {
                            _RequirementID = idRequirement;
                        }

                        listIRequirements.Clear();
                        // The state passed to the quality requirement. It stays Modified for a new
                        // requirement and becomes Created when an indexed requirement is reused
                        // below.
                        Cake.Utilities.State state = Cake.Utilities.State.Modified;

                        string fakeId = string.Format("file:///{0};{1};{2}",
                            System.IO.Path.Combine(databaseName, projectName),
                            moduleName, _RequirementID);

                        // When isWord is false, the URI built above can find a requirement kept
                        // from an earlier call; that object gets the new text and current dates in
                        // place. Otherwise a new requirement is created, given the URI as its work
                        // product URI and indexed, so repeated calls with the same ID reuse one
                        // object.
                        if (!isWord)
                        {
                            if (myBlockRequirements.ContainsKey(fakeId))
                            {
                                _editingRequirement = myBlockRequirements[fakeId];
                                _editingRequirement.Description = requirement;
                                _editingRequirement.ModificationDate = DateTime.Now;
                                _editingRequirement.QualityDate = DateTime.Now;

                                state = Cake.Utilities.State.Created;
                            }
                            else
                            {
                                _editingRequirement = new Face.Authoring.AuthoringRequirement(
                                    _iBlock, string.Empty, _RequirementID, string.Empty, string.Empty, string.Empty,
                                    string.Empty, requirement, 0,
                                    DateTime.Now, DateTime.Now,
                                    string.Empty, string.Empty, string.Empty, null, string.Empty, null, null);

                                _editingRequirement.WorkProductUri = fakeId;

                                myBlockRequirements.Add(fakeId, _editingRequirement);
                            }

                            // Every indexed requirement goes into the block, including entries
                            // from AddOtherBlockRequirement and candidates kept from the first
                            // call.
                            listIRequirements.AddRange(myBlockRequirements.Values);
                        }
                        else
                        {
                            // With isWord true only the new editing requirement is loaded. Its URI
                            // goes into the artefact URI argument, not into WorkProductUri.
                            listIRequirements.Clear();
                            _editingRequirement = new Face.Authoring.AuthoringRequirement(
                                _iBlock, string.Empty, _RequirementID, string.Empty, string.Empty, fakeId,
                                string.Empty, requirement, 0,
                                DateTime.Now, DateTime.Now,
                                string.Empty, string.Empty, string.Empty, null, string.Empty, null, null);

                            listIRequirements.Add(_editingRequirement);

                        }


                        // The block's requirement list is cleared before adding, so it holds
                        // exactly this call's list.
                        _iBlock.ClearBlockRequirements();
                        _iBlock.AddBlockRequirements(listIRequirements);


                            // Unlike the first call, no quality is saved before the window opens.
                            // The quality requirement is built directly with the state chosen
                            // above.
                            Bll.IRequirementQuality bllReq = _dbManager.RequirementsAuthoringRepository.
                                    BuildQualityRequirementFromIWorkproductInformation(
                                    ref _indexer, ref _retrieval, _editingRequirement, _dbManager.RequirementsAuthoringRepository.Block, null, null,
                                    state);

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("3- Before creating _editionWindow");
                        }

                        if (this._editionWindow != null)
                        {
                            this._editionWindow.Dispose();
                            this._editionWindow = null;

                            // Para forzarlo y que el programa se vaya liberando de la memoria
                            GC.Collect();
                        }
                        this._editionWindow = new Rqs.RequirementsEdition._2_Edition.RequirementEditionWindow();
                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("End 3");
                        }

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("3- Before _editionWindow.Init");
                        }

                        // The session data passed here is the object built during the first call.
                        if (this.isWord)
                        {
                            isCancel = this._editionWindow.InitRequirementWindow4Rhapsody(
                                        true, this._indexer, this._retrieval, this._dbManager,
                                        this._termGroups, this._ruleGroups,
                                        bllReq, null,
                                        this._rqsSessionData,
                                        string.Empty,
                                            false, true, true,
                                        null, false, false, Title);  
                        }
                        else
                        {
                            isCancel = this._editionWindow.Init(
                                        true, true, this._indexer, this._retrieval, this._dbManager,
                                        this._termGroups, this._ruleGroups,
                                        bllReq, null,
                                        this._rqsSessionData,
                                        string.Empty,
                                            false, true, true,
                                        null, false, false, Title);
                        }

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("End 3 => " + isCancel );
                        }

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("4- Before ShowDialog");
                        }

                        bool? _dialogResult = null;
                        CloseSplashAndDoEvents();
                        _dialogResult = this._editionWindow.ShowDialog();

                        if (VerboseMode)
                        {
                            Cake.Utilities.LogV15.GetInstance().WriteEntry("End 4 => " + _dialogResult.ToString());
                        }

                        // Result handling matches the first call: only a true result copies the
                        // formatted text and quality values and sets IsCancel to false.
                        if (_dialogResult != null && _dialogResult.Value == true)
                        {
                            NewRequirement = _editionWindow.GetCurrentFormattedText();
                            _qualityAttributeValue = bllReq.IRequirement.QualityLevelName;
                            _qualityDateAttributeValue = bllReq.IRequirement.QualityDate;
                            _qualityDescriptionAttributeValue = bllReq.IRequirement.QualityDescription;
                            _qualityAbsoluteValueAttributeValue = bllReq.IRequirement.QualityLevelId.ToString();

                            this._isCancel = false;
                        }
                        else
                        {
                            NewRequirement = requirement;
                            this._isCancel = true;
                        }

                    }

                }

                return;
            }
            catch (Exception ex)
            {
                // An exception from either path is logged and shown with the help file name in the
                // message. It is not rethrown, so the caller sees only the result properties as
                // they stand.
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);

                System.Windows.MessageBox.Show(string.Format(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.GENERICERROR,
                Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName), WindowExtension.GetCurrentExeTitle(),
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
            }
            finally
            {
                // Runs on success, early return and failure alike. It empties the local list and
                // then closes the splash, which several paths may already have closed.
                if (listIRequirements != null && listIRequirements.Count > 0)
                {
                    listIRequirements.Clear();
                    listIRequirements = null;
                }

                CloseSplashAndDoEvents();
            }
        }

        /// <summary>
        /// Let the user to select metrics
        /// </summary>
        /// <param name="currentBlock"></param>
        /// <returns></returns>
        private bool HasBlockMetrics(Face.IBlock currentBlock, bool isTesting)
        {
            // Returns whether the current block ends up with metrics. It checks first, and only
            // when none are found does it try to assign a metric set, either chosen by the user
            // or, when isTesting is true, taken from the first default block.
            bool hasBlockMetrics = false;

            PL.BlockForPL myVisualBlock = null;
            // The visual block is built from the repository's current block row and the _iBlock
            // field. currentBlock only decides whether it is built.
            if (currentBlock != null)
            {
                myVisualBlock = new PL.BlockForPL(this._dbManager.RequirementsAuthoringRepository.BlockRow,
                                                this._iBlock);
            }

            // A block with a known row id is checked by that id. Otherwise the repository's
            // parameterless check is used.
            if (myVisualBlock.BlockItem != null && myVisualBlock.BlockItem.BlockRowId != null)
            {
                hasBlockMetrics = this._dbManager.RequirementsAuthoringRepository.HasBlockMetrics(
                    myVisualBlock.BlockItem.BlockRowId.Value);

            }
            else
            {
                hasBlockMetrics = this._dbManager.RequirementsAuthoringRepository.HasBlockMetrics();
            }

            if ( ! hasBlockMetrics )
            {
                // Closed so the question box and the selector window are not hidden behind the
                // splash.
                CloseSplashAndDoEvents();

                if (isTesting == false)
                {


                    // Answering No leaves hasBlockMetrics false, so StartAuthoring stops without
                    // opening the editor.
                    if (System.Windows.MessageBox.Show(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.NONE_METRIC,
                                WindowExtension.GetCurrentExeTitle(),
                                MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        var ff = new PL.MetricsSelectorWindow();
                        ff.Init(this._dbManager, 0, ref this._indexer, null,
                                                true,
                                                false, false, null, null, null, null);

                        // Cancelling the selector also leaves the result false.
                        bool? diagRes = ff.ShowDialog();
                        if (diagRes == true)
                        {
                            int sourceBaselineId = ff.SelectedMetricSetId;
                            string sourceBaselineName = ff.SelectedMetricName;

                            ShowSplashAndDoEvents(string.Empty);
                            SetSplashScreenStatus(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                                SPLASH_LOADING_METRICBASELINE);

                            // The chosen metric set becomes the block's default, and the block is
                            // then initialised again so the new metrics apply. When that
                            // initialisation runs, its result becomes the final result.
                            hasBlockMetrics = this._dbManager.RequirementsAuthoringRepository.SetDefaultMetricsForBlock(
                                _engine, sourceBaselineId, sourceBaselineName);


                            if (hasBlockMetrics && currentBlock != null)
                            {
                                hasBlockMetrics = this._dbManager.RequirementsAuthoringRepository.InitBlock(
                                    this._indexer.Repository, currentBlock, true);
                            }
                        }
                    }

                }
                else
                {
                    //other usages
                    if (this._dbManager != null)
                    {
                        // With isTesting true no windows are shown. The first block returned for
                        // default metrics supplies the metric set, and when there is none the
                        // result stays false.
                        Dal.IrqaBlock.IrqaBlockDataTable blocks = this._dbManager.BlockRepository.GetDefaultBlocksForDefaultMetrics();
                        if (blocks != null && blocks.Count > 0)
                        {
                            Dal.IrqaBlock.IrqaBlockRow defaultBlockMetrics = blocks.FirstOrDefault();
                            if (defaultBlockMetrics != null)
                            {
                                hasBlockMetrics = this._dbManager.RequirementsAuthoringRepository.SetDefaultMetricsForBlock(
                                    _engine, defaultBlockMetrics.id, defaultBlockMetrics.NullableBlockName);

                                if (hasBlockMetrics && currentBlock != null)
                                {
                                    hasBlockMetrics = this._dbManager.RequirementsAuthoringRepository.InitBlock(
                                        this._indexer.Repository, currentBlock, true);
                                }
                            }
                        }
                    }
                }
                // Closed again because the selector path reopens the splash to show loading
                // status.
                CloseSplashAndDoEvents();
            }

            return hasBlockMetrics;
        }

        #endregion

        /// <summary>
        /// Converts stored text to plain text, using a WinForms RichTextBox when the text starts
        /// with the RTF header. For example, "{\rtf1 Hello }" gives "Hello", while "Hello " comes
        /// back unchanged and untrimmed. Null or empty input gives an empty string.
        /// </summary>
        private static string RtfToString(string rtfString)
        {
            System.Windows.Forms.RichTextBox rtb = new System.Windows.Forms.RichTextBox();
            string _resultString = string.Empty;
            if (!string.IsNullOrEmpty(rtfString))
            {
                // GetDataFormat returns DataFormats.Rtf, whose value is "Rich Text Format", only
                // for text that starts with "{\rtf". The comparison ignores case.
                if (string.Compare(GetDataFormat(rtfString), "Rich Text Format", true) == 0)
                {
                    rtb.Rtf = rtfString;
                    _resultString = rtb.Text.ToString().Trim();
                }
                else
                {
                    _resultString = rtfString;
                }
            }
            else
            {
                _resultString = string.Empty;
            }
            return _resultString;
        }

        /// <summary>
        /// Classifies text by its prefix alone. A leading "{\rtf" means RTF; anything else,
        /// including null or empty, counts as plain text.
        /// </summary>
        private static string GetDataFormat(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return System.Windows.DataFormats.Text;
            }
            else if (text.StartsWith(@"{\rtf"))
            {
                return System.Windows.DataFormats.Rtf;
            }
            else
            {
                return System.Windows.DataFormats.Text;
            }
        }

        /// <summary>
        /// Reads the selected license level from the plugin configuration
        /// </summary>
        private void ReadLicenseLevelConfig()
        {
            // The configuration file name is this assembly's simple name (see GetConfigFileName).
            string configFileName = GetConfigFileName();

            Privara.Licensing.UI.LicenseInfo licInfo = new Privara.Licensing.UI.LicenseInfo();
            Privara.Settings.BasicLicenseInfoXmlConfigurationFile.ReadLicenseInfo(ref licInfo, configFileName);

            // An empty saved key leaves the current level unchanged, and an unknown key resets it
            // to DefaultLLevel. The level is static, so the change affects every launcher.
            if (!string.IsNullOrWhiteSpace(licInfo.SelectedLevelKey))
            {
                LLevel = Privara.Licensing.PrivaraLicenses.Licenses.AllLicenses
                    .Where(l => l.Key == licInfo.SelectedLevelKey)
                    .FirstOrDefault();

                if (LLevel == null)
                {
                    LLevel = DefaultLLevel;
                }
            }
        }

        /// <summary>
        /// Returns the simple assembly name, not a path. The Privara configuration readers and
        /// writers receive it as the file name.
        /// </summary>
        internal string GetConfigFileName()
        {
            return this.GetType().Assembly.GetName().Name;
        }

        private void UpdateLauncherRequirements(bool? dialogResult, AcceptOption acceptOption)
        {

            if (dialogResult == true || acceptOption != AcceptOption.None)
            {
                if (acceptOption == AcceptOption.OnlyMetricAndStatusData || acceptOption == AcceptOption.AllData)
                {
                }
            }

        }

        /// <summary>
        /// Lets the user pick a new metric set for the named module's block. It checks the licence
        /// server, builds the engine objects if needed, shows the metrics selector, applies the
        /// chosen set, reinitialises the block and reports success. Errors are logged and shown,
        /// not thrown.
        /// </summary>
        public void ChangeMetricsSetBaseline(string module)
        {
            try
            {
                this.ShowSplashAndDoEvents(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.SPLASH_READING_FLEX_INFO);

                string license = null;
                int port = 0;

                Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref license, ref port);

                if (!Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(license, port))
                {
                    this.CloseSplashAndDoEvents();
                    System.Windows.MessageBox.Show(Quarinor.PL.My.Resources.Resources.LICENSE_TEST_RQSSERVER_CONNECT_DOORS_ERROR,
                        WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButton.OK, MessageBoxImage.Hand);

                }
                else
                {
                    this.SetSplashScreenStatus(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.SPLASH_LOADING_ENGINE);

                    bool isCancel = false;
                    bool engineCreated;
                    // An existing engine is reused. Otherwise the method continues only if
                    // RATConnectionHelper reports that the objects were created.
                    if (this._engine == null)
                    {
                        engineCreated = this.CreateIndexerAndDbManager(false, false, out isCancel);
                    }
                    else
                    {
                        engineCreated = true;
                    }

                    if (engineCreated)
                    {
                        // Uses the same name formatting and block cache as StartAuthoring, so for
                        // the same module this finds the block StartAuthoring edited.
                        string moduleFullName = module;
                        if (isWord == false)
                        {
                            moduleFullName = string.Format(codeCharacter, module);
                        }

                        if (!this._iBlocks.ContainsKey(moduleFullName))
                        {
                            // A block created here takes _iProject as StartAuthoring left it, so
                            // it expects an earlier StartAuthoring call to have set the project.
                            this._iBlocks.Add(moduleFullName, new Face.Authoring.AuthoringBlock(_iProject, moduleFullName, module, string.Empty, 
                                                                                    string.Empty, string.Empty, false, true, true, true, true, true, true, false));
                            _iBlock = _iBlocks[moduleFullName];
                        }
                        else
                        {
                            _iBlock = _iBlocks[moduleFullName];
                        }

                        bool blockInitialized = true;
                        PL.MetricsSelectorWindow ff = new PL.MetricsSelectorWindow();
                        ff.Init(this._dbManager, 0,
                                ref this._indexer, null, true,
                                            false, false, null, null, null, null);

                        this.CloseSplashAndDoEvents();
                        bool? diagRes = ff.ShowDialog();
                        if (diagRes == true)
                        {
                            int sourceBaselineId = ff.SelectedMetricSetId;
                            string sourceBaselineName = ff.SelectedMetricName;

                            // Applies the chosen set to the repository's current block row.
                            // Failures inside are logged and shown, and the steps below still run.
                            this.UpdateSelectedBlockState(sourceBaselineId, sourceBaselineName);

                            if (_iBlock != null)
                            {
                                // Reinitialises the block with false as the last argument, where
                                // StartAuthoring and HasBlockMetrics pass true.
                                blockInitialized = this._dbManager.RequirementsAuthoringRepository.InitBlock(
                                    this._indexer.Repository, _iBlock, false);
                            }

                            // blockInitialized starts true, so the success message also appears
                            // when _iBlock is null and no initialisation ran.
                            if (blockInitialized == true)
                            {
                                CloseSplashAndDoEvents();
                                System.Windows.MessageBox.Show(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.CHANGEDMETRICSUCCESSFULL,
                                        WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);

                CloseSplashAndDoEvents();
                System.Windows.MessageBox.Show(string.Format(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.GENERICERROR,
                        Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName),
                            WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                CloseSplashAndDoEvents();
            }
        }

        /// <summary>
        /// Runs the block settings update for the current block with NeedsProcess as the target
        /// state. It returns 0 in every case; problems appear only as a logged exception and a
        /// warning that names the block.
        /// </summary>
        private int UpdateSelectedBlockState(int metricSetId, string sourceBaselineName)
        {
            int resultCode = 0;

            const Dal.ProcessState newState = Dal.ProcessState.NeedsProcess;

            try
            {
                PL.BlockForPL myBlockItem = new PL.BlockForPL(_dbManager.RequirementsAuthoringRepository.BlockRow, this._iBlock);

                int targetBlockId = 0;
                Face.IBlock block = null;
                // The metric set id is passed as the source id and the selected name as the source
                // name. The block and target id outputs are not used afterwards.
                this.UpdateMetricConfigurationFromBlockToBlock(metricSetId, myBlockItem, out block, out targetBlockId, newState, sourceBaselineName);

            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);

                System.Windows.MessageBox.Show(string.Format(Cake.Utilities.StringFormatter.GetInstance(), Quarinor.Authoring.Library.Client.Excel.Properties.Resources.CANNOT_UPDATE_BLOCK_STATE_FORMAT,
                        this._iBlock.Name), WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            return resultCode;
        }

        /// <summary>
        /// Reads the target block's current settings into locals through
        /// GetParametersForSelectedBlock. It then passes all of them to
        /// IrqaBlockBL.UpdateBlockState together with the new state and source id, so the update
        /// receives the block's existing values for every setting this method does not change.
        /// </summary>
        private void UpdateMetricConfigurationFromBlockToBlock(int sourceBlockId, PL.BlockForPL targetVisualBlock,
                     out Face.IBlock block, out int targetBlockId, Dal.ProcessState newState = Dal.ProcessState.NeedsProcess, string sourceBlockName = null)
        {
            // The outputs are reset first, so a null target block leaves them at null and 0.
            block = null;
            targetBlockId = 0;

            Cake.Engine.RequirementManagementSystem requirementManagementSystem = Cake.Engine.RequirementManagementSystem.None;

            string blockName = null;
            string blockDescription = null;
            string blockInternalCode = null;
            Dal.IrqaBlock.IrqaBlockRow originalBlockRow = null;

            // The locals below start at neutral defaults. If targetVisualBlock is null, they reach
            // UpdateBlockState unchanged.
            Dal.ProcessState blockState = default(Dal.ProcessState);
            string requirementFieldName = null;
            string requirementFieldValue = null;
            Face.Filters.RequirementFilterType requirementFieldType = Face.Filters.RequirementFilterType.None;
            Face.Filters.RequirementFilterOperator requirementFieldOperator = null;

            bool saveQualityInRms = true;
            Face.ICapabilities capabilities = null;
            bool currentNotificationByEmail = false;
            string currentEmails = null;
            bool customReportNotificationByEmails = false;
            string customReportEmails = null;
            string customReportEmailsExtensionFile = null;
            bool customReportEmailsShowAllRequirements = false;
            string[] customReportEmailsInputParameters = null;
            bool currentNotificationBySharedFolder = false;
            string currentSharedFolder = null;
            string currentSharedFolderDomain = null;
            string currentSharedFolderUser = null;
            string currentSharedFolderPassword = null;
            bool customReportNotificationBySharedFolder = false;
            string customReportSharedFolderExtensionFile = null;
            bool customReportSharedFolderShowAllRequirements = false;
            string customReportSharedFolderFolder = null;
            string customReportSharedFolderDomain = null;
            string customReportSharedFolderUser = null;
            string customReportSharedFolderPassword = null;
            string[] customReportSharedFolderInputParameters = null;
            bool currentSendNotifications = false;
            bool currentReAssessQuality = false;

            bool useFilter = false;
            string customIdentifier = null;
            bool includeHeader = true;
            bool includeDescription = true;
            string originalBaselineName = string.Empty;

            System.DateTime? assignmentDate = null;
            string metricDescription = null;
            bool isAggregation = false;
            bool showUserInformation = false;
            bool rebuildRepresentation = false;

            string selectedView = null;
            string selectedArtifactType = null;

            int? processQuality = null;
            int? processVerification = null;
            int? processValidation = null;

            // The argument order must match GetParametersForSelectedBlock's long ref list exactly.
            // Many neighbouring parameters share a type, so a swap would still compile and pass
            // the wrong setting.
            GetParametersForSelectedBlock(targetVisualBlock,
                ref block, ref targetBlockId, ref blockInternalCode, ref blockName, ref blockDescription, ref originalBlockRow, ref requirementManagementSystem,
                ref blockState, ref requirementFieldName, ref requirementFieldValue, ref requirementFieldType, ref requirementFieldOperator, ref saveQualityInRms,
                ref capabilities, ref currentNotificationByEmail, ref currentEmails, ref customReportNotificationByEmails, ref customReportEmails,
                ref customReportEmailsExtensionFile, ref customReportEmailsShowAllRequirements, ref customReportEmailsInputParameters,
                ref currentNotificationBySharedFolder, ref currentSharedFolder, ref currentSharedFolderDomain, ref currentSharedFolderUser, ref currentSharedFolderPassword,
                ref customReportNotificationBySharedFolder, ref customReportSharedFolderExtensionFile, ref customReportSharedFolderShowAllRequirements,
                ref customReportSharedFolderFolder, ref customReportSharedFolderDomain, ref customReportSharedFolderUser, ref customReportSharedFolderPassword,
                ref customReportSharedFolderInputParameters,
                ref currentSendNotifications, ref currentReAssessQuality,
                ref useFilter, ref customIdentifier, ref includeHeader, ref includeDescription, ref originalBaselineName, ref assignmentDate,
                ref metricDescription, ref isAggregation, ref showUserInformation, ref rebuildRepresentation, ref selectedView,
                ref selectedArtifactType, ref processQuality, ref processVerification, ref processValidation);

            // The four literal false flags, the null after the internal code and the trailing true
            // and false are fixed for this path. targetBlockId is passed by reference, so the call
            // can change it.
            Bll.IrqaBlockBL.UpdateBlockState(
                ref targetBlockId, block, blockInternalCode, null, blockName,
                    blockState, newState, sourceBlockId, false, false, false, false,
                    useFilter, requirementFieldName, requirementFieldType, requirementFieldOperator,
                    requirementFieldValue, saveQualityInRms, customIdentifier, currentNotificationByEmail, currentEmails,
                    customReportNotificationByEmails, customReportEmails, customReportEmailsExtensionFile,
                    customReportEmailsShowAllRequirements, customReportEmailsInputParameters,
                    currentNotificationBySharedFolder, currentSharedFolder, currentSharedFolderDomain, currentSharedFolderUser, currentSharedFolderPassword,
                    customReportNotificationBySharedFolder, customReportSharedFolderExtensionFile, customReportSharedFolderShowAllRequirements,
                    customReportSharedFolderFolder, customReportSharedFolderDomain, customReportSharedFolderUser, customReportSharedFolderPassword,
                    customReportSharedFolderInputParameters, currentSendNotifications, currentReAssessQuality,
                includeHeader, includeDescription, this._dbManager, true, sourceBlockName,
                metricDescription, isAggregation, showUserInformation, rebuildRepresentation, selectedView, selectedArtifactType,
                processQuality, processVerification, processValidation, this._engine, true, false);

        }


        /// <summary>
        /// Fills the ref arguments from the visual block and its stored row; with a null blockItem
        /// every argument keeps the caller's value. Most settings come from
        /// IrqaBlockBL.GetParametersForBlockProperties, which receives the block row, its project
        /// row and the RMS type.
        /// </summary>
        private void GetParametersForSelectedBlock(PL.BlockForPL blockItem,
                ref Face.IBlock block, ref int blockId, ref string blockInternalCode, ref string blockName, ref string blockDescription, ref Dal.IrqaBlock.IrqaBlockRow originalBlockRow,
                ref Cake.Engine.RequirementManagementSystem requirementManagementSystem, ref Dal.ProcessState blockState,
                ref string requirementFieldName, ref string requirementFieldValue, ref Face.Filters.RequirementFilterType requirementFieldType,
                ref Face.Filters.RequirementFilterOperator requirementFieldOperator, ref bool saveQualityInRms, ref Face.ICapabilities capabilities,
                ref bool currentNotificationByEmail, ref string currentEmails, ref bool customReportNotificationByEmails, ref string customReportEmails,
                ref string customReportEmailsExtensionFile, ref bool customReportEmailsShowAllRequirements, ref string[] customReportEmailsInputParameters,
                ref bool currentNotificationBySharedFolder, ref string currentSharedFolder, ref string currentSharedFolderDomain,
                ref string currentSharedFolderUser, ref string currentSharedFolderPassword, ref bool customReportNotificationBySharedFolder,
                ref string customReportSharedFolderExtensionFile, ref bool customReportSharedFolderShowAllRequirements,
                ref string customReportSharedFolderFolder, ref string customReportSharedFolderDomain, ref string customReportSharedFolderUser,
                ref string customReportSharedFolderPassword, ref string[] customReportSharedFolderInputParameters, ref bool currentSendNotifications,
                ref bool currentReAssessQuality, ref bool useFilter, ref string customIdentifier, ref bool includeHeader, ref bool includeDescription,
                ref string originalBaselineName, ref System.DateTime? assignmentDate,
                ref string metricDescription, ref bool isAggregation, ref bool showUserInformation, ref bool rebuildRepresentation,
                ref string selectedView, ref string selectedArtifactType, ref int? processQuality, ref int? processVerification, ref int? processValidation)
        {

            if (blockItem != null)
            {
                requirementManagementSystem = blockItem.Rms;
                block = blockItem.IBlock;

                originalBlockRow = blockItem.BlockRow;
                blockName = blockItem.Name;

                // The description and code come from the live block when there is one. Otherwise
                // the description is cleared, and the code is taken from the row only when the
                // row's internal code is not null.
                if (block != null)
                {
                    blockDescription = block.Description;
                    blockInternalCode = block.Code;
                }
                else if (originalBlockRow != null)
                {
                    blockDescription = null;
                    if (!originalBlockRow.IsinternalCodeNull())
                    {
                        blockInternalCode = originalBlockRow.internalCode;
                    }
                }

                Dal.IrqaProject.IrqaProjectRow projectRow = null;
                // Without a block row, blockId keeps its passed value and the project row stays
                // null for the call below.
                if (blockItem.BlockRow != null)
                {
                    blockId = blockItem.BlockRow.id;
                    projectRow = _dbManager.ProjectRepository.GetProjectByID(blockItem.BlockRow.IrqaProject);
                }

                Bll.IrqaBlockBL.GetParametersForBlockProperties(originalBlockRow, projectRow, requirementManagementSystem,
                    out blockState, out requirementFieldName, out requirementFieldValue, out requirementFieldType, out requirementFieldOperator, out saveQualityInRms, out capabilities,
                    out currentNotificationByEmail, out customReportNotificationByEmails,
                    out currentNotificationBySharedFolder, out customReportNotificationBySharedFolder,
                    out currentEmails, out customReportEmails, out customReportEmailsExtensionFile, out customReportEmailsShowAllRequirements, out customReportEmailsInputParameters,
                    out currentSharedFolder, out currentSharedFolderDomain, out currentSharedFolderUser, out currentSharedFolderPassword, out customReportSharedFolderExtensionFile, out customReportSharedFolderShowAllRequirements,
                    out customReportSharedFolderFolder, out customReportSharedFolderDomain, out customReportSharedFolderUser, out customReportSharedFolderPassword, out customReportSharedFolderInputParameters,
                    out currentSendNotifications, out currentReAssessQuality, out useFilter, out customIdentifier, out includeHeader, out includeDescription,
                    out originalBaselineName, out metricDescription, out isAggregation, out showUserInformation, out rebuildRepresentation, out selectedView, out selectedArtifactType,
                    out processQuality, out processVerification, out processValidation);

                // The assignment date comes only from the stored row, because the properties call
                // above does not return it.
                if (originalBlockRow != null)
                {
                    assignmentDate = originalBlockRow.NullableAssignmentDate;
                }
            }
        }

        /// <summary>
        /// Runs the licence checks in order and stops at the first failure, each failure with its
        /// own message. The checks are: the server answers, it returns RQS parameters with a
        /// non-empty licence source, the source is accepted, the current level has no error, and
        /// each level it depends on has no error. Success shows the OK message.
        /// </summary>
        public void TestLicense()
        {
            bool success = true;
            try
            {
                this.ShowSplashAndDoEvents(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.SPLASH_READING_FLEX_INFO);

                string license = null;
                int port = 0;
                string note = string.Empty;
                int? flexlmTimeout = null;
                // The level is captured once, so every check below uses the level that was current
                // when the test started.
                Privara.Licensing.UI.LicenseLevel licLevel = LLevel;

                Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref license, ref port);

                if (!Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(license, port))
                {
                    this.CloseSplashAndDoEvents();
                    System.Windows.MessageBox.Show(Quarinor.PL.My.Resources.Resources.LICENSE_TEST_RQSSERVER_CONNECT_DOORS_ERROR,
                        WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButton.OK, MessageBoxImage.Hand);

                    success = false;
                }

                if (success)
                {
                    Quarinor.Licensing.RqsParameters tempRqsParameters = null;
                    // A failed call, null parameters and a blank licence source all count as
                    // failure and share the same message.
                    if (Quarinor.Licensing.LicenseChecker.GetRqsParameters(license, port, ref tempRqsParameters))
                    {
                        if (tempRqsParameters == null)
                        {
                            success = false;
                        }
                        else if (string.IsNullOrWhiteSpace(tempRqsParameters.FlexLmLicenseSource))
                        {
                            success = false;
                        }
                        else
                        {
                            note = tempRqsParameters.FlexLmLicenseSource;

                            flexlmTimeout = tempRqsParameters.FlexLmTimeout;
                        }
                    }
                    else
                    {
                        success = false;
                    }


                    if (!success)
                    {
                        this.CloseSplashAndDoEvents();

                        System.Windows.MessageBox.Show(Quarinor.PL.My.Resources.Resources.LICENSE_TEST_CANNOT_GET_LICENSE_SOURCE_ERROR,
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }

                if (success)
                {
                    if (!Privara.Licensing.FeatureManager.SetLicenseSource(note, flexlmTimeout))
                    {
                        this.CloseSplashAndDoEvents();

                        System.Windows.MessageBox.Show(Quarinor.PL.My.Resources.Resources.LICENSE_TEST_CANNOT_SET_LICENSE_SOURCE_ERROR,
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Hand);

                        success = false;
                    }
                }

                IReadOnlyCollection<Privara.Licensing.UI.LicenseLevel> otherLevels = null;
                string msg = string.Empty;
                MessageBoxImage icon = MessageBoxImage.Information;

                if (success)
                {
                    otherLevels = licLevel.DependsOn;
                    DateTime exp = licLevel.Expiration;

                    // A non-zero error code fails the test, and the level's borrow result text is
                    // shown as the message.
                    if (licLevel.ErrorCode != 0)
                    {
                        this.CloseSplashAndDoEvents();

                        System.Windows.MessageBox.Show(licLevel.BorrowResult,
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Hand);

                        success = false;

                    }
                }

                if (success && otherLevels != null && 0 < otherLevels.Count)
                {
                    // Only the first dependent level with an error is reported, because the loop
                    // breaks after it.
                    foreach (Privara.Licensing.UI.LicenseLevel llev in otherLevels)
                    {
                        DateTime exp = llev.Expiration;

                        if (llev.ErrorCode != 0)
                        {
                            this.CloseSplashAndDoEvents();

                            System.Windows.MessageBox.Show(llev.BorrowResult,
                                WindowExtension.GetCurrentExeTitle(),
                                MessageBoxButton.OK, MessageBoxImage.Hand);

                            success = false;
                            break;
                        }
                    }
                }

                if (success)
                {
                    // msg is still empty at this point, so the standard OK text is shown.
                    if (string.IsNullOrWhiteSpace(msg))
                    {
                        msg = Quarinor.PL.My.Resources.Resources.LICENSE_TEST_OK;
                    }

                    this.CloseSplashAndDoEvents();

                    System.Windows.MessageBox.Show(msg,
                        WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButton.OK, icon);
                }

                return;
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);

                this.CloseSplashAndDoEvents();

                System.Windows.MessageBox.Show(Quarinor.PL.My.Resources.Resources.LICENSE_TEST_FAIL,
                        WindowExtension.GetCurrentExeTitle(),
                        MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            finally
            {
                this.CloseSplashAndDoEvents();
            }
        }


        /// <summary>
        /// Lets the user change the RQS server host and port
        /// </summary>
        /// <returns></returns>
        public bool ChangeSesServerParameters()
        {
            // Returns true only when the user confirms new server settings and the engine objects
            // are released. Cancelling the dialog or an exception returns false.
            bool returnValue = false;

            try
            {
                Quarinor.Licensing.RatClientLicensingConfigurator dialogConfigurator =
                    new Quarinor.Licensing.RatClientLicensingConfigurator();
                dialogConfigurator.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                dialogConfigurator.Init(WindowExtension.GetCurrentExeTitle());

                if (dialogConfigurator.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The server and the port are saved separately. The engine objects are then
                    // released so the next StartAuthoring or ChangeMetricsSetBaseline call
                    // rebuilds them against the new server.
                    Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.SaveLicenseServer(dialogConfigurator.GetServer());
                    Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.SaveLicensePort(dialogConfigurator.GetPort());

                    // ClearSemanticEngine(false) returns true in every case, so the success
                    // message follows.
                    returnValue = this.ClearSemanticEngine(false);

                    if (returnValue)
                    {
                        System.Windows.MessageBox.Show(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.RQS_SERVER_PARAMS_CHANGED_OK,
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.RQS_SERVER_PARAMS_CHANGED_ERROR,
                            WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }

                return returnValue;
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);

                System.Windows.MessageBox.Show(string.Format(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.GENERICERROR,
                        Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName),
                            WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            finally
            {
                this.CloseSplashAndDoEvents();
            }

            return returnValue;
        }

        /// <summary>
        /// Opens the log folder in Explorer, using the path from the shared logger.
        /// </summary>
        public void ShowLog()
        {
            System.Diagnostics.Process.Start("explorer.exe", Cake.Utilities.LogV15.GetInstance().GetLogPath());
        }


        /// <summary>
        /// Shows the about window for the current licence level. When a licence source is already
        /// set, it is refreshed from the RQS server first; otherwise the window opens with no
        /// server lookup.
        /// </summary>
        public void ShowAbout()
        {
            try
            {
                this.ShowSplashAndDoEvents(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.SPLASH_READING_FLEX_INFO);

                string connectionData = string.Empty;
                int? flexlmTimeout = null;
                connectionData = Privara.Licensing.FeatureManager.GetLicenseSource();

                // An empty current source skips the server lookup entirely.
                if (!string.IsNullOrWhiteSpace(connectionData))
                {
                    string serverName = string.Empty;
                    int doorsPort = 0;
                    Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref serverName, ref doorsPort);

                    if (Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(serverName, doorsPort))
                    {
                        Quarinor.Licensing.RqsParameters tempRqsParameters = null;
                        bool res = Quarinor.Licensing.LicenseChecker.GetRqsParameters(serverName, doorsPort,
                                                                    ref tempRqsParameters);
                        if (res && tempRqsParameters != null)
                        {
                            connectionData = tempRqsParameters.FlexLmLicenseSource;
                            flexlmTimeout = tempRqsParameters.FlexLmTimeout;
                            Privara.Licensing.FeatureManager.SetLicenseSource(connectionData, flexlmTimeout);
                        }
                    }
                }

                this.SetSplashScreenStatus(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.LOADING_REFERENCES_DLLs);

                // The calling assembly is preferred, with this assembly as the fallback when none
                // is returned.
                System.Reflection.Assembly dll = System.Reflection.Assembly.GetCallingAssembly();
                if (dll == null)
                {
                    dll = System.Reflection.Assembly.GetExecutingAssembly();
                }

                PL.AboutRatOfficePlugin f = new PL.AboutRatOfficePlugin();
                f.Init(LLevel, dll);

                this.CloseSplashAndDoEvents();

                f.ShowDialog();
            }
            catch (BadImageFormatException)
            {
                // A bad image format is reported as a bitness mismatch. A WOW64 process gets the
                // 32-bit-found message and any other process gets the 64-bit-found message.
                bool isWow64 = RATConnectionHelper.InternalCheckIsWow64();
                this.CloseSplashAndDoEvents();
                string message;
                if (isWow64)
                {
                    message = string.Format(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                        PLUGIN_INVALID_EDITION_32BITS_FOUND_64BITS_NEEDED, WindowExtension.GetCurrentExeTitle());
                }
                else
                {
                    message = string.Format(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.
                        PLUGIN_INVALID_EDITION_64BITS_FOUND_32BITS_NEEDED, WindowExtension.GetCurrentExeTitle());
                }

                System.Windows.MessageBox.Show(message,
                    WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            catch (Exception ex)
            {
                this.CloseSplashAndDoEvents();
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
                System.Windows.MessageBox.Show(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.GENERICERROR,
                    WindowExtension.GetCurrentExeTitle(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            finally
            {
                this.CloseSplashAndDoEvents();
            }

        }

        /// <summary>
        /// Opens the configured help. An http or https value is handed to the shell. Otherwise the
        /// file is looked for as given, then beside this assembly, then under the common
        /// application data folder. If no file exists, nothing opens and no message appears.
        /// </summary>
        public void ShowHelp()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName))
                {
                    // A failure while starting the help is shown to the user with the configured
                    // name. Any other failure is only logged by the outer catch.
                    try
                    {
                        // If is a URI
                        if (Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName.StartsWith("https://")
                            || Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName.StartsWith("http://"))
                        {
                            System.Diagnostics.Process.Start(Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName);
                        }
                        else
                        {
                            // local file name show help
                            string fullHelpFilePath = Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName;

                            if (System.IO.File.Exists(fullHelpFilePath))
                            {
                                ShowHelpFile(fullHelpFilePath);
                            }
                            else
                            {
                                // For example, a relative name "Help.pdf" is tried next in the
                                // folder that holds this assembly.
                                fullHelpFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(
                                                  System.Reflection.Assembly.GetExecutingAssembly().Location),
                                                  Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName);

                                if (System.IO.File.Exists(fullHelpFilePath))
                                {
                                    ShowHelpFile(fullHelpFilePath);
                                }
                                else
                                {
                                    string userFolder = "Sample Vendor\\RAT";
                                    fullHelpFilePath = System.IO.Path.Combine(
                                                       Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                       userFolder, Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName);
                                    if (System.IO.File.Exists(fullHelpFilePath))
                                    {
                                        ShowHelpFile(fullHelpFilePath);
                                    }

                                }

                            }

                        }
                    }
                    catch (Exception)
                    {
                        System.Windows.MessageBox.Show(string.Format(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.HELP_FILE_COULD_NOT_BE_SHOWN_FORMAT,
                            Quarinor.Authoring.Library.Client.Excel.Properties.Settings.Default.HelpFileName), WindowExtension.GetCurrentExeTitle(),
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                Cake.Utilities.LogV15.GetInstance().WriteException(ex);
            }
        }

        /// <summary>
        /// Checks again that the file exists before handing the path to the shell, which opens it
        /// with its associated program.
        /// </summary>
        private static void ShowHelpFile(string fullHelpFilePath)
        {
            if (System.IO.File.Exists(fullHelpFilePath))
            {
                System.Diagnostics.Process.Start(fullHelpFilePath);
            }

        }

        /// <summary>
        /// Cascade-deletes the repository's current database by its id, passing the indexer's
        /// repository along. Nothing happens when the database manager is missing or no current id
        /// is set.
        /// </summary>
        public void ClearAll()
        {
            if (this._dbManager != null)
            {
                if (this._dbManager.RequirementRepository != null)
                {
                    if (_dbManager.RequirementsAuthoringRepository.CurrentDatabaseId != null)
                    {
                        this._dbManager.DatabaseRepository.DeleteCascadeDataBase(this._dbManager.RequirementsAuthoringRepository.CurrentDatabaseId.Value, this._indexer.Repository);
                    }
                }
            }
        }


        /// <summary>
        /// This parameterless overload shows the result message.
        /// </summary>
        public bool ClearSemanticEngine()
        {
            return ClearSemanticEngine(true);
        }

        /// <summary>
        /// Disposes and nulls every engine-related field and the edition window, so the next
        /// StartAuthoring or ChangeMetricsSetBaseline call finds them null and rebuilds them. It
        /// does not reset FirstCall or the cached database, project and blocks. It returns true in
        /// every case.
        /// </summary>
        public bool ClearSemanticEngine(bool showMessage)
        {
            bool returnValue = false;

            // The dictionary URI is only dropped, since it has nothing to dispose.
            if (_customSpellCheckerDictionaryUri != null)
            {
                _customSpellCheckerDictionaryUri = null;
            }

            if (this._termGroups != null)
            {
                this._termGroups.Dispose();
                this._termGroups = null;
            }

            if (this._ruleGroups != null)
            {
                this._ruleGroups.Dispose();
                this._ruleGroups = null;
            }

            if (this._retrieval != null)
            {
                this._retrieval.Dispose();
                this._retrieval = null;
            }

            if (this._engine != null)
            {
                // The engine is disposed with true, while the other objects use the parameterless
                // Dispose.
                this._engine.Dispose(true);
                this._engine = null;
            }

            // Indexer
            if (this._indexer != null)
            {
                this._indexer.Dispose();
                this._indexer = null;
            }

            if (this._dbManager != null)
            {
                this._dbManager.Dispose();
                this._dbManager = null;
            }

            if (this._editionWindow != null)
            {
                this._editionWindow.Dispose();
                this._editionWindow = null;
            }

            returnValue = true;

            if (showMessage)
            {
                if (returnValue)
                {
                    System.Windows.MessageBox.Show(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.RESET_SEMANTIC_ENGINE_OK,
                            WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    System.Windows.MessageBox.Show(Quarinor.Authoring.Library.Client.Excel.Properties.Resources.RESET_SEMANTIC_ENGINE_ERROR,
                            WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Information);
                }

            }

            return returnValue;
        }

        /// <summary>
        /// Adds a requirement, keyed by its ID, to the dictionary that later StartAuthoring calls
        /// load into the block. firstReq true starts a new dictionary, and a repeated ID is
        /// ignored. Returns "OK" or the exception message; exceptions are not thrown to the caller.
        /// </summary>
        public string AddOtherBlockRequirement(bool firstReq, string reqID, string reqName, string reqDesc)
        {
            string response = string.Empty;

            try
            {
                if (firstReq)
                {
                    // A new dictionary replaces the old one instead of clearing it.
                    myBlockRequirements = new Dictionary<string, Face.Authoring.AuthoringRequirement>();
                }

                if (!myBlockRequirements.ContainsKey(reqID))
                {
                    string externalCode = string.Empty;
                    string uri = string.Empty;

                    // The requirement has no block, its ID also fills the second identifier, and
                    // it has no work product URI. The first-call path of StartAuthoring clears
                    // this dictionary, so only later calls include these entries.
                    myBlockRequirements.Add(reqID,
                                    new Face.Authoring.AuthoringRequirement(
                                        null, null, reqID, reqID, externalCode, string.Empty,
                                        reqName, reqDesc, 0,
                                        DateTime.Now, DateTime.Now,
                                        uri, string.Empty, string.Empty, null, string.Empty, null, null)
                                     );
                }

                response = "OK";
            }
            catch (Exception ex)
            {
                response = ex.Message;
            }

            return response;
        }

        #region Dispose Members

        public void Dispose()
        {
        }

        #endregion

        #region Central checker of messages status

        /// <summary>
        /// Shows borrow and expiration warnings for the given level and for the token licence. It
        /// honours hide-until dates kept in the assembly's configuration file, and when a borrow
        /// warning is shown, the expiration is saved as the new hide-until date.
        /// </summary>
        private void CheckLicenseBorrowAndExpiration(Privara.Licensing.UI.LicenseLevel licLevel)
        {
            string configFileName = GetConfigFileName();

            //===================================
            // RAT License
            //===================================

            Privara.Settings.BaseXmlConfigurationFile.Open(configFileName, true);
            string borrowDateWarning = Privara.Settings.BaseXmlConfigurationFile.GetSetting("_Privara.RatHideDateWarning", string.Empty, true);
            string tokenDateWarning = Privara.Settings.BaseXmlConfigurationFile.GetSetting("_Privara_RatHideTokenDateWarning", string.Empty, true);
            string rqsDateWarning = Privara.Settings.BaseXmlConfigurationFile.GetSetting("_Privara_RatHideTokenNumDateWarning", string.Empty, true);
            Privara.Settings.BaseXmlConfigurationFile.Close();

            bool hideRatAllGoodWarning = false;
            DateTime borrDateWarn;
            // Each stored date hides its warning while the current time is before it. For example,
            // a saved value that parses to tomorrow hides the warning today, while an empty,
            // unparseable or past value lets it show.
            if (!string.IsNullOrWhiteSpace(borrowDateWarning) && DateTime.TryParse(borrowDateWarning, out borrDateWarn)
                && DateTime.Now < borrDateWarn)
            {
                hideRatAllGoodWarning = true;
            }

            bool hideTokenAllGoodWarning = false;
            DateTime tokenDateWarn;
            if (!string.IsNullOrWhiteSpace(tokenDateWarning) && DateTime.TryParse(tokenDateWarning, out tokenDateWarn)
                && DateTime.Now < tokenDateWarn)
            {
                hideTokenAllGoodWarning = true;
            }

            bool rqsAllGoodWarning = false;
            DateTime rqsDateWarn;
            if (!string.IsNullOrWhiteSpace(rqsDateWarning) && DateTime.TryParse(rqsDateWarning, out rqsDateWarn)
                && DateTime.Now < rqsDateWarn)
            {
                rqsAllGoodWarning = true;
            }

            string license = null;
            int port = 0;

            Quarinor.Licensing.QuarinorClientLoginXmlConfigurationFile.GetLicenseInfo(ref license, ref port);

            // When the server answers, its licence source is applied first, and a server with no
            // usable parameters ends the method without any warning. An unreachable server skips
            // straight to the warnings.
            if (Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(license, port))
            {
                Quarinor.Licensing.RqsParameters tempRqsParameters = null;
                if (Quarinor.Licensing.LicenseChecker.GetRqsParameters(license, port, ref tempRqsParameters))
                {
                    if (tempRqsParameters == null)
                    {
                        return;
                    }
                    else if (string.IsNullOrWhiteSpace(tempRqsParameters.FlexLmLicenseSource))
                    {
                        return;
                    }

                    string licenseSource = tempRqsParameters.FlexLmLicenseSource;
                    int? flexlmTimeout = tempRqsParameters.FlexLmTimeout;
                    Privara.Licensing.FeatureManager.SetLicenseSource(licenseSource, flexlmTimeout);
                }
                else
                {
                    return;
                }
            }

            bool borrowWarning = false;
            bool expWarning = false;

            DateTime? expiration = null;

            // The level's own message is skipped while it is hidden. If it sets expWarning, both
            // token messages below are suppressed.
            if (licLevel != null && !hideRatAllGoodWarning)
            {
                expiration = licLevel.ShowBorrowOrExpirationMessage(ref borrowWarning, ref expWarning);


                if (borrowWarning == true)
                {
                    if (expiration.HasValue)
                    {
                        // A hide-until date is stored only for a borrow warning with a known
                        // expiration, so that warning does not repeat before the date.
                        Privara.Settings.BaseXmlConfigurationFile.Open(configFileName, true);
                        Privara.Settings.BaseXmlConfigurationFile.WriteSetting("_Privara.RatHideDateWarning", expiration.ToString(), true);
                        Privara.Settings.BaseXmlConfigurationFile.Save();
                        Privara.Settings.BaseXmlConfigurationFile.Close();
                    }
                }
            }

            //===================================
            // Token License
            //===================================
            borrowWarning = false;
            expiration = null;

            // The token warning follows the same rules and stores its date under its own key.
            if (!hideTokenAllGoodWarning && !expWarning)
            {
                expiration = Privara.Licensing.PrivaraLicenses.Licenses.TokenLicense.ShowBorrowOrExpirationMessage(ref borrowWarning, ref expWarning);

                if (borrowWarning == true)
                {
                    if (expiration.HasValue)
                    {
                        Privara.Settings.BaseXmlConfigurationFile.Open(true);
                        Privara.Settings.BaseXmlConfigurationFile.WriteSetting("_Privara_RatHideTokenDateWarning", expiration.ToString(), true);
                        Privara.Settings.BaseXmlConfigurationFile.Save();
                        Privara.Settings.BaseXmlConfigurationFile.Close();
                    }
                }
            }

            borrowWarning = false;
            // Whenever the token count message sets the borrow flag, the token expiration is
            // stored as its hide-until date.
            if (!rqsAllGoodWarning && !expWarning)
            {
                Privara.Licensing.PrivaraLicenses.Licenses.TokenLicense.ShowLicenseAmountMessage(ref borrowWarning, ref expWarning);

                if (borrowWarning == true)
                {
                    expiration = Privara.Licensing.PrivaraLicenses.Licenses.TokenLicense.Expiration;

                    Privara.Settings.BaseXmlConfigurationFile.Open(true);
                    Privara.Settings.BaseXmlConfigurationFile.WriteSetting("_Privara_RatHideTokenNumDateWarning", expiration.ToString(), true);
                    Privara.Settings.BaseXmlConfigurationFile.Save();
                    Privara.Settings.BaseXmlConfigurationFile.Close();
                }
            }
        }

        /// <summary>
        /// True when the feature manager reports a total count above zero for the level's key and
        /// this assembly's version. A new manager is created and disposed for each check.
        /// </summary>
        internal bool IsLicenseLevelAvailable(Privara.Licensing.UI.LicenseLevel license)
        {
            Privara.Licensing.FeatureManager fm = Privara.Licensing.FeatureManager.CreateNew();

            bool result = fm.GetTotalCount(license.Key, fm.GetVersionString(this.GetType().Assembly)) > 0;

            fm.Dispose();

            return result;
        }

        /// <summary>
        /// Retorna el siguiente nivel de licencia a comprobar
        /// </summary>
        /// <returns></returns>
        internal Privara.Licensing.UI.LicenseLevel GetNextLicenseLevel()
        {
            // Delegates using the current static level.
            return GetNextLicenseLevel(LLevel);
        }

        /// <summary>
        /// Retorna el siguiente nivel de licencia a comprobar
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        internal Privara.Licensing.UI.LicenseLevel GetNextLicenseLevel(Privara.Licensing.UI.LicenseLevel license)
        {
            // Returns the full licence whatever level is passed in.
            return Privara.Licensing.PrivaraLicenses.Licenses.FullRatLicense;
        }
        #endregion

        #region SplashScreen

        /// <summary>
        /// Shows the shared splash screen with its app type and the message. The splash is static,
        /// so every method here shows, updates and closes the same one.
        /// </summary>
        public void ShowSplashAndDoEvents(string message)
        {
            Cake.SplashScreen.SplashScreen_v18.SplashScreen.ShowSplashScreen(Cake.SplashScreen.SplashScreen_v18.AppType.AppTypeEnum.RatIntegration_v18,
                                  message, string.Empty, string.Empty, string.Empty, string.Empty);

        }

        /// <summary>
        /// Updates the text of whichever splash is currently open.
        /// </summary>
        public void SetSplashScreenStatus(string message)
        {
            Cake.SplashScreen.SplashScreen_v18.SplashScreen.SetStatus(message);
        }

        /// <summary>
        /// Called at several exits and again in finally blocks, so the same splash may be closed
        /// more than once during one call.
        /// </summary>
        public void CloseSplashAndDoEvents()
        {
            Cake.SplashScreen.SplashScreen_v18.SplashScreen.CloseForm();
        }

        #endregion

    }
}
