/*
 * Runs a WPF dialog that edits one OSLC-KM repository connection: it loads a connection string
 * into controls and, on OK, rebuilds a configuration object that the caller reads back as a
 * connection string. Choosing a source in the view model runs a command that swaps in a
 * type-selector control. That selector's item-changed event then swaps in a basic-configuration
 * control that fits the source and the chosen type. Both kinds of control are created by
 * reflection from static lookup tables and cached per source (and per type), so going back to a
 * choice reuses the same instance and keeps its edits. InitForOslcKm must run before the dialog is
 * shown, because it wires the commands and stores the callbacks that the indexer, engine, ontology
 * and database lookups go through.
 */
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Indexer;
using Cake.RBS.Compiler;
using Cake.RepositoryConnectionManager.My.Resources;
using Core.Enums;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using KnowledgeManager.PL.RBS;
using Oslc.Km.Parsers;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Privara.Windows.MVVM.Commands;
using Cake.Utilities;
using OslcKmType = Oslc.Km.Parsers.OslcKmType;
using OslcKmTypeFromParsers = Oslc.Km.Parsers.OslcKmType;

namespace Cake.RepositoryConnectionManager
{
    public partial class OslcKmConnectionWindow : Window, IRmsConnectionDialog
    {
        #region Enums

        /// <summary>
        /// Fixed identifier for the caller, whatever the source or type chosen in the window.
        /// </summary>
        public RequirementManagementSystem RMSType
        {
            get
            {
                return RequirementManagementSystem.OslcKm;
            }
        }

        #endregion Enums

        #region Constants

        /// <summary>
        /// Initial URI handed to the type selector for the RemoteService source, through the init
        /// options built in the constructor.
        /// </summary>
        private const string OslcKmWebServiceUri = "http://authoring.example:9999/OslcKmService.svc/GetSrlFromContent";

        #endregion Constants

        #region Static

        /// <summary>
        /// Maps each source to the selector control type built for it. The constructor reassigns
        /// this static table, and the other two static tables, on every construction, so all
        /// windows share whichever copy was built last.
        /// </summary>
        private static Dictionary<OslcKmSource, Type> OslcKmSourcesAndOslcKmTypeSelectors;

        /// <summary>
        /// Options passed to a source's selector each time it is shown. A null value means the
        /// selector gets no Init call.
        /// </summary>
        private static Dictionary<OslcKmSource, OslcKmConfigurationOptionsBase> OslcKmSourcesAndOslcKmTypeSelectorsInitParameters;

        /// <summary>
        /// For each source, Item1 is a single basic-configuration control type used for every type
        /// of that source, and Item2 maps parser types to control types. Lookups use Item1 first
        /// and fall back to Item2 only when Item1 is null.
        /// </summary>
        private static Dictionary<OslcKmSource, Tuple<Type, Dictionary<OslcKmType, Type>>> OslcKmSourceAndOslcKmTypeAndOslcKmTypeBasicConfigurationUserControls;

        /// <summary>
        /// One compiler shared by every window. CreateCompiler and GetDefaultParameters both hand
        /// it to the rule selection dialog.
        /// </summary>
        private static ConnectionWindow_RBSCompiler RbsCompiler = new ConnectionWindow_RBSCompiler();

        #endregion Static

        #region Fields

        /// <summary>
        /// Cache of selector controls, one per source, filled the first time that source is
        /// selected.
        /// </summary>
        private Dictionary<OslcKmSource, OslcKmTypeSelectorUserControl> oslcKmTypeSelectorUserControlStack;

        /// <summary>
        /// Cache of basic-configuration controls per source, shaped like the static table: Item1
        /// holds the single control of a source, and Item2 holds one control per adapted parser
        /// type.
        /// </summary>
        private Dictionary<OslcKmSource, Tuple<OslcKmBasicConfigurationUserControl, Dictionary<OslcKmType, OslcKmBasicConfigurationUserControl>>> oslcKmBasicConfigurationUserControlStack;

        /// <summary>
        /// Callback from InitForOslcKm. It may be null, and then GetOrCreateIndexer, and through it
        /// GetOrCreateEngine, return null.
        /// </summary>
        private Func<Indexer.Indexer> getOrCreateIndexerFunction;

        private Func<Boolean, Tuple<Int32?, String, Boolean>> selectSpecificOntologyFunction;

        private Func<Int32, String> getDatabaseNameByIdFunction;

        private ImageSource bannerImage;

        private ImageSource bannerBackgroundImage;

        /// <summary>
        /// Carried over from the loaded options into every options object built on OK. No control
        /// in this window edits it.
        /// </summary>
        private OntologyFile ontologyFileForParsingOptionParameters;

        private OntologyFile ontologyFileSrlContentSelectionParameters;

        private OntologyFileManager ontologyFileManager;

        /// <summary>
        /// Set only by Accept after every validation passes. The Get... properties return empty
        /// strings until then.
        /// </summary>
        private OslcKmConfigurationOptionsBase finalOslcKmConfigurationOptions;

        #endregion Fields

        #region Constructors

        public OslcKmConnectionWindow()
            : base()
        {
            // Must run first so that ViewModel and the named child controls exist before the
            // commands and the initial source below are set on them.
            InitializeComponent();

            #region OslcKmSourceAndOslcKmTypeSelectors

            // Model, RemoteService and Database share the V1 selector, and only OslcKm_v2 gets the
            // V2 selector.
            OslcKmSourcesAndOslcKmTypeSelectors = new Dictionary<OslcKmSource, Type>(4);

            OslcKmSourcesAndOslcKmTypeSelectors.Add(OslcKmSource.RemoteService, typeof(OslcKmV1TypeSelectorUserControl));
            OslcKmSourcesAndOslcKmTypeSelectors.Add(OslcKmSource.Model, typeof(OslcKmV1TypeSelectorUserControl));
            OslcKmSourcesAndOslcKmTypeSelectors.Add(OslcKmSource.Database, typeof(OslcKmV1TypeSelectorUserControl));
            OslcKmSourcesAndOslcKmTypeSelectors.Add(OslcKmSource.OslcKm_v2, typeof(OslcKmV2TypeSelectorUserControl));

            #endregion OslcKmSourceAndOslcKmTypeSelectors

            #region OslcKmSourceAndOslcKmTypeSelectorsInitParameters

            OslcKmSourcesAndOslcKmTypeSelectorsInitParameters = new Dictionary<OslcKmSource, OslcKmConfigurationOptionsBase>();

            // RemoteService starts with the service URI, Model starts with the RemoteService
            // parser type and no URI, and Database starts with the SQL command type.
            OslcKmSourcesAndOslcKmTypeSelectorsInitParameters.Add(OslcKmSource.RemoteService, new OslcKmConfigurationOptionsBase(OslcKmTypeFromParsers.RemoteService, OslcKmWebServiceUri, false, null));
            OslcKmSourcesAndOslcKmTypeSelectorsInitParameters.Add(OslcKmSource.Model, new OslcKmConfigurationOptionsBase(OslcKmTypeFromParsers.RemoteService, null, false, null));
            OslcKmSourcesAndOslcKmTypeSelectorsInitParameters.Add(OslcKmSource.Database, new OslcKmConfigurationOptionsBase(OslcKmTypeFromParsers.SQLCommand, null, false, null));
            // A null entry keeps the V2 selector from receiving any Init call in
            // ChangeOslcKmTypeSelector.
            OslcKmSourcesAndOslcKmTypeSelectorsInitParameters.Add(OslcKmSource.OslcKm_v2, null);

            #endregion OslcKmSourceAndOslcKmTypeSelectorsInitParameters

            #region OslcKmSourceAndOslcKmTypeAndOslcKmTypeBasicConfigurationUserControls initialization

            // Per-type control map used only by the Model source. The capacity of 15 is a hint,
            // and the Add calls below add 17 entries.
            Dictionary<OslcKmType, Type> auxDictionary = new Dictionary<OslcKmType, Type>(15);

            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.RemoteService, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.SRL_String, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.SrlFile, typeof(OneFileAndParsingOptionsUserControl));

            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.ExcelFile, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.XmlFile, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.TextFile, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.Dita, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.SQLCommand, typeof(DatabaseConnectionAndOneFileUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.WFALL, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.Word, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.HTML, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.DocBook, typeof(OneFileBasicConfigurationUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.PDF, typeof(OneFileBasicConfigurationUserControl));

            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.XsltFile, typeof(OneFileAndXsltSchemaUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.ExcelFileUsingTemplate, typeof(OneFileAndParsingOptionsUserControl));
            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.BlackBox, typeof(OneFileAndParsingOptionsUserControl));

            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.XsltFile_Unstructured, typeof(OneFileAndXsltSchemaUserControl));

            auxDictionary.Add(Oslc.Km.Parsers.OslcKmType.PHP, typeof(OneFileAndACheckBoxUserControl));

            OslcKmSourceAndOslcKmTypeAndOslcKmTypeBasicConfigurationUserControls = new Dictionary<OslcKmSource, Tuple<Type, Dictionary<OslcKmType, Type>>>(4);

            // Only Model resolves its control per type. RemoteService and Database each use one
            // fixed control. OslcKm_v2 has no entry, so it never gets a basic-configuration
            // control.
            OslcKmSourceAndOslcKmTypeAndOslcKmTypeBasicConfigurationUserControls.Add(OslcKmSource.Model, new Tuple<Type, Dictionary<OslcKmType, Type>>(null, auxDictionary));

            OslcKmSourceAndOslcKmTypeAndOslcKmTypeBasicConfigurationUserControls.Add(OslcKmSource.RemoteService, new Tuple<Type, Dictionary<OslcKmType, Type>>(typeof(RemoteServiceUserControl), null));
            OslcKmSourceAndOslcKmTypeAndOslcKmTypeBasicConfigurationUserControls.Add(OslcKmSource.Database, new Tuple<Type, Dictionary<OslcKmType, Type>>(typeof(DatabaseConnectionAndOneFileUserControl), null));            

            #endregion OslcKmSourceAndOslcKmTypeAndOslcKmTypeBasicConfigurationUserControls initialization

            oslcKmTypeSelectorUserControlStack = new Dictionary<OslcKmSource, OslcKmTypeSelectorUserControl>();

            oslcKmBasicConfigurationUserControlStack = new Dictionary<OslcKmSource, Tuple<OslcKmBasicConfigurationUserControl, Dictionary<OslcKmType, OslcKmBasicConfigurationUserControl>>>();

            // The command argument is ignored. The handler reads the new source from
            // ViewModel.OslcKmSource.
            ViewModel.OslcKmSourceChanged = new DelegateCommand<object>(
                (obj) =>
                {
                    ChangeOslcKmTypeSelector(obj);
                }
                );

            // Model is the default source when no connection string is loaded.
            ViewModel.OslcKmSource = OslcKmSource.Model;
        }

        #endregion Constructors

        #region IConnectionDialog Implementation

        public Boolean InitForOslcKm(Int32? connectionId, String connectionName, String connectionDescription, String connectionString, Boolean isFromQualityProjectOrKnowledgeInterface, Func<String, Int32?, Boolean> nameValidationFunction, Func<Indexer.Indexer> getOrCreateIndexerFunction, Boolean canShowUseSpecificOntology, Func<bool, Tuple<Int32?, String, Boolean>> selectSpecificOntologyFunction, Func<Int32, String> getDatabaseNameByIdFunction, ImageSource bannerImage, ImageSource bannerBackgroundImage, Window owner, Boolean showBanner = true)
        {
            // Owner is set here as well as in ShowDialog(Window), so the window already has its
            // owner while the controls are being initialised.
            this.Owner = owner;

            this.bannerImage = bannerImage;
            this.bannerBackgroundImage = bannerBackgroundImage;
            this.getOrCreateIndexerFunction = getOrCreateIndexerFunction;
            this.selectSpecificOntologyFunction = selectSpecificOntologyFunction;
            this.getDatabaseNameByIdFunction = getDatabaseNameByIdFunction;

            // The name validation callback goes to the connection information control, which
            // Accept later asks to Validate.
            this.connectionInformationUserControl.Init(connectionId, connectionName, connectionDescription, nameValidationFunction);

            // Defaults meaning the active quality database and no selection (id -1).
            // LoadAdvancedConfigurationOptions replaces them when the connection string parses.
            var useNonActiveServer = false;
            var selectedDatabaseName = String.Empty;
            var selectedDatabaseId = -1;

            this.quarinorBanner.Init(bannerImage, bannerBackgroundImage);

            // The ontology control receives SelectSpecificOntology, which falls back to a (null,
            // null, false) result when the caller gave no callback.
            this.useSpecificOntologyUserControl.Init(useNonActiveServer, selectedDatabaseName, selectedDatabaseId, this.SelectSpecificOntology);
            this.useSpecificOntologyUserControl.SelectedQualityDatabaseChanged += useSpecificOntologyUserControl_SelectedQualityDatabaseChanged;

            ViewModel.CanShowSelectionOfSpecificOntology = canShowUseSpecificOntology;
            // Custom code filtering is shown under the same condition as the specific-ontology
            // selector.
            ViewModel.CanShowSelectionOfCustomCodeFiltering = canShowUseSpecificOntology;
            ViewModel.IsQualityProject = isFromQualityProjectOrKnowledgeInterface;
            ViewModel.ShowBanner = showBanner;

            // The select and cancel commands share one method. The flag tells it either to open
            // the rule selection dialog or to clear the chosen rule.
            this.ViewModel.SelectRbsRuleCommand = new DelegateCommand<Object>(
                (obj) =>
                {
                    this.SelectRbsRuleCommand(false);
                }
                );

            this.ViewModel.CancelRbsRuleCommand = new DelegateCommand<Object>(
                (obj) =>
                {
                    this.SelectRbsRuleCommand(true);
                }
                );
            
            this.ViewModel.OkCommand = new DelegateCommand<Object>(
                (obj) =>
                {
                    this.Accept();
                }
                );

            // The engine getter is passed as a delegate, so any engine it returns comes through
            // the indexer callback stored just above.
            var oslcKmConfigurationOptions = OslcKmConfigurationOptionsBase.GetOslcKmConfigurationOptionsFromConnectionString(connectionString, this.GetOrCreateEngine);

            // The return value only reports whether the connection string produced options. When
            // it did not, the window stays usable with the defaults from the constructor.
            var validOslcKmConfigurationOptions = (oslcKmConfigurationOptions != null);

            if (oslcKmConfigurationOptions != null)
            {
                this.ontologyFileForParsingOptionParameters = oslcKmConfigurationOptions.OntologyFileForParsingOptionParameters;
                this.ontologyFileSrlContentSelectionParameters = oslcKmConfigurationOptions.OntologyFileForSrlContentSelectionParameters;
                this.ontologyFileManager = oslcKmConfigurationOptions.OntologyFileManager;

                if (oslcKmConfigurationOptions.SelectedOslcKmSource == OslcKmSource.RemoteService)
                {
                    String baseUrl = null, parameters = null;

                    if (!oslcKmConfigurationOptions.UriString.ParseSingleUri(ref baseUrl, ref parameters))
                    {
                        baseUrl = oslcKmConfigurationOptions.UriString;
                    }
                }

                // The source is applied before the controls below are initialised, so the selector
                // used in the next steps is whatever ViewModel holds after this assignment.
                ViewModel.OslcKmSource = oslcKmConfigurationOptions.SelectedOslcKmSource;

                // A source with no entry in the basic-configuration table, such as OslcKm_v2, must
                // not keep a control left over from an earlier source.
                if (!OslcKmSourceAndOslcKmTypeAndOslcKmTypeBasicConfigurationUserControls.ContainsKey(oslcKmConfigurationOptions.SelectedOslcKmSource))
                {
                    this.ViewModel.OslcKmBasicConfigurationUserControl = null;
                }

                // Loads the saved type into the current selector, which presumes a selector is
                // already set on ViewModel for this source.
                this.ViewModel.OslcKmTypeUserControl.Init(oslcKmConfigurationOptions);

                // ViewModel.OslcKmBasicConfigurationUserControl is null for a source with no
                // basic-configuration control, so it is only initialised when present.
                if (this.ViewModel.OslcKmBasicConfigurationUserControl != null)
                {
                    this.OslcKmBasicConfigurationUserControl_Init(this.ViewModel.OslcKmBasicConfigurationUserControl, oslcKmConfigurationOptions);
                }

                // Advanced options go last because the ontology control Init in that method
                // overrides the defaults set earlier in this method.
                this.LoadAdvancedConfigurationOptions(oslcKmConfigurationOptions);
            }          

            // The dialog always opens on the first tab, even when the loaded configuration fills
            // other tabs.
            ViewModel.SelectedTabPageIndex = 0;

            return validOslcKmConfigurationOptions;
        }

        /// <summary>
        /// Builds a new options object in this order: the quality-project flag and carried ontology
        /// state, then the type selector, then the basic-configuration control, then the advanced
        /// options. A later step can overwrite a parameter set by an earlier one.
        /// </summary>
        private OslcKmConfigurationOptionsBase CreateOslcKmConfigurationOptionsWithSelections()
        {
            var oslcKmConfigurationOptions = new OslcKmConfigurationOptionsBase();

            oslcKmConfigurationOptions.UpdateParameterByName("IsFromQualityProject", ViewModel.IsQualityProject);
            oslcKmConfigurationOptions.OntologyFileManager = this.ontologyFileManager;
            oslcKmConfigurationOptions.OntologyFileForParsingOptionParameters = this.ontologyFileForParsingOptionParameters;
            oslcKmConfigurationOptions.OntologyFileForSrlContentSelectionParameters = this.ontologyFileSrlContentSelectionParameters;

            if (ViewModel.OslcKmTypeUserControl != null)
            {
                ViewModel.OslcKmTypeUserControl.UpdateConfiguration(oslcKmConfigurationOptions);
            }

            if (ViewModel.OslcKmBasicConfigurationUserControl != null)
            {
                ViewModel.OslcKmBasicConfigurationUserControl.UpdateConfiguration(oslcKmConfigurationOptions);
            }

            this.SaveAdvancedConfigurationOptions(oslcKmConfigurationOptions);

            return oslcKmConfigurationOptions;
        }

        #endregion IConnectionDialog Implementation

        #region Specific Methods

        /// <summary>
        /// Reuses the cached selector for the current source if there is one. Otherwise it creates
        /// one from the static table, caches it and shows it. A source missing from the table, or
        /// mapped to a null type, leaves the shown selector unchanged.
        /// </summary>
        private void ChangeOslcKmTypeSelector(Object obj)
        {
            var userControlInstance = this.GetOslcKmTypeSelectorUserControlFromStack(ViewModel.OslcKmSource);

            if (userControlInstance != null)
            {
                this.ChangeOslcKmTypeSelector(userControlInstance);
            }
            else
            {
                Type auxOslcKmV1TypeSelectorType = null;

                if (OslcKmSourcesAndOslcKmTypeSelectors.TryGetValue(ViewModel.OslcKmSource, out auxOslcKmV1TypeSelectorType))
                {
                    if (auxOslcKmV1TypeSelectorType != null)
                    {
                        userControlInstance = (OslcKmTypeSelectorUserControl)Activator.CreateInstance(auxOslcKmV1TypeSelectorType);

                        oslcKmTypeSelectorUserControlStack.Add(ViewModel.OslcKmSource, userControlInstance);

                        this.ChangeOslcKmTypeSelector(userControlInstance);
                    }
                }
            }
        }

        /// <summary>
        /// Subscribing the new selector before unsubscribing the current one keeps the handler
        /// count right in both cases. Reselecting the same instance adds one handler and removes
        /// one. Switching instances moves the single handler to the new selector, so only the shown
        /// selector drives the basic-configuration control.
        /// </summary>
        private void ChangeOslcKmTypeSelector(OslcKmTypeSelectorUserControl userControlInstance)
        {
            userControlInstance.SelectedItemChanged += this.ChangeOslcKmV1BasicConfigurationUserControl;

            if (ViewModel.OslcKmTypeUserControl != null)
            {
                ViewModel.OslcKmTypeUserControl.SelectedItemChanged -= this.ChangeOslcKmV1BasicConfigurationUserControl;
            }

            OslcKmConfigurationOptionsBase oslcKmV1TypeSelectorParameters = null;

            // Init runs every time the selector is shown, including cached instances, so the
            // source defaults are applied again on each switch.
            if (OslcKmSourcesAndOslcKmTypeSelectorsInitParameters.TryGetValue(ViewModel.OslcKmSource, out oslcKmV1TypeSelectorParameters))
            {
                if (oslcKmV1TypeSelectorParameters != null)
                {
                    userControlInstance.Init(oslcKmV1TypeSelectorParameters);
                }
            }

            ViewModel.OslcKmTypeUserControl = userControlInstance;
        }

        /// <summary>
        /// Returns null when the source has not been shown yet. TryGetValue leaves the out value
        /// null on a miss.
        /// </summary>
        private OslcKmTypeSelectorUserControl GetOslcKmTypeSelectorUserControlFromStack(OslcKmSource source)
        {
            OslcKmTypeSelectorUserControl userControlInstance = null;

            this.oslcKmTypeSelectorUserControlStack.TryGetValue(source, out userControlInstance);

            return userControlInstance;
        }

        /// <summary>
        /// Handler for the selector's item change. A cached control for the current source and type
        /// is shown as it is, keeping its edits. A new control is created, initialised with
        /// defaults and cached. When no control type is found, the control already shown stays.
        /// </summary>
        private void ChangeOslcKmV1BasicConfigurationUserControl(Cake.Engine.OslcKmType? oslcKmV1Type, OslcKmSubType? oslcKmSubType)
        {
            var myUserControl = this.GetOslcKmBasicConfigurationUserControlFromStack(oslcKmV1Type, oslcKmSubType);

            if (myUserControl != null)
            {
                ViewModel.OslcKmBasicConfigurationUserControl = myUserControl;
            }
            else
            {
                // oslcKmV1Type is passed by ref because the lookup sets it to null for sources
                // with a single control. The null then makes the Init below use the SrlFile
                // default and makes the cache store the control as the source's single control in
                // Item1.
                var auxConfigurationUserControlType = this.GetOslcKmBasicConfigurationUserControlType(ref oslcKmV1Type, oslcKmSubType);

                if (auxConfigurationUserControlType != null)
                {
                    myUserControl = (OslcKmBasicConfigurationUserControl)Activator.CreateInstance(auxConfigurationUserControlType);

                    this.OslcKmBasicConfigurationUserControl_Init(myUserControl, oslcKmV1Type, oslcKmSubType);

                    this.AddOslcKmBasicConfigurationUserControlToStack(oslcKmV1Type, oslcKmSubType, myUserControl);

                    ViewModel.OslcKmBasicConfigurationUserControl = myUserControl;
                }
            }
        }

        private void OslcKmBasicConfigurationUserControl_Init(OslcKmBasicConfigurationUserControl userControlInstance, Cake.Engine.OslcKmType? oslcKmV1Type, OslcKmSubType? oslcKmSubType)
        {
            // A null type falls back to SrlFile. The engine type and subtype are then turned into
            // a parser type for fresh default options with no URI.
            this.OslcKmBasicConfigurationUserControl_Init(userControlInstance, new OslcKmConfigurationOptionsBase(oslcKmV1Type.GetValueOrDefault(Cake.Engine.OslcKmType.SrlFile).GetOslcKmTypeForParsers(oslcKmSubType), null, false, null));
        }

        private void OslcKmBasicConfigurationUserControl_Init(OslcKmBasicConfigurationUserControl userControlInstance, OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {
            // Every basic-configuration control receives the same banner images and the same
            // indexer and quality-database callbacks, whether it is new or being loaded from a
            // saved connection.
            userControlInstance.Init(oslcKmConfigurationOptions, bannerImage, bannerBackgroundImage, this.GetOrCreateIndexer, ViewModel.CanShowSelectionOfSpecificOntology, this.GetSelectedQualityDataBase, this.GetSelectedQualityDataBaseName);
        }

        /// <summary>
        /// Example: with source Database, Item1 is DatabaseConnectionAndOneFileUserControl, so that
        /// type is returned and the caller's type becomes null. With source Model, Item1 is null,
        /// so the engine type plus subtype is adapted to a parser key and looked up in the per-type
        /// map. A missing key or a null type returns null.
        /// </summary>
        private Type GetOslcKmBasicConfigurationUserControlType(ref Cake.Engine.OslcKmType? oslcKmV1Type, OslcKmSubType? oslcKmSubType)
        {
            Type configurationUserControlType = null;

            Tuple<Type, Dictionary<OslcKmType, Type>> myTuple = null;

            if (OslcKmSourceAndOslcKmTypeAndOslcKmTypeBasicConfigurationUserControls.TryGetValue(ViewModel.OslcKmSource, out myTuple))
            {
                if (myTuple != null)
                {
                    if (myTuple.Item1 != null)
                    {
                        configurationUserControlType = myTuple.Item1;
                        oslcKmV1Type = null;
                        oslcKmSubType = null;
                    }
                    else if ((myTuple.Item2 != null) && (myTuple.Item2.Count > 0))
                    {
                        if (oslcKmV1Type.HasValue)
                        {
                            var auxConfigurationKey = oslcKmV1Type.Value.GetOslcKmTypeForParsers(oslcKmSubType).AdaptOslcKmTypeForParsers();

                            myTuple.Item2.TryGetValue(auxConfigurationKey, out configurationUserControlType);
                        }
                    }
                }
            }

            return configurationUserControlType;
        }

        /// <summary>
        /// Mirrors the lookup order of GetOslcKmBasicConfigurationUserControlType on the instance
        /// cache: the source's single control first, then the per-type control under the same
        /// adapted key.
        /// </summary>
        private OslcKmBasicConfigurationUserControl GetOslcKmBasicConfigurationUserControlFromStack(Cake.Engine.OslcKmType? type, OslcKmSubType? oslcKmSubType)
        {
            OslcKmBasicConfigurationUserControl userControlInstance = null;

            Tuple<OslcKmBasicConfigurationUserControl, Dictionary<OslcKmType, OslcKmBasicConfigurationUserControl>> myTuple = null;

            if (this.oslcKmBasicConfigurationUserControlStack.TryGetValue(ViewModel.OslcKmSource, out myTuple))
            {
                if (myTuple != null)
                {
                    if (myTuple.Item1 != null)
                    {
                        userControlInstance = myTuple.Item1;
                    }
                    else if ((myTuple.Item2 != null) && (type.HasValue))
                    {
                        var auxConfigurationKey = type.Value.GetOslcKmTypeForParsers(oslcKmSubType).AdaptOslcKmTypeForParsers();

                        myTuple.Item2.TryGetValue(auxConfigurationKey, out userControlInstance);
                    }
                }
            }

            return userControlInstance;
        }

        /// <summary>
        /// With an existing tuple, a per-type control is added only when its key is not already
        /// present, so a second control for the same key is dropped. A null tuple is replaced
        /// through the indexer, and a source with no entry is added.
        /// </summary>
        private void AddOslcKmBasicConfigurationUserControlToStack(Cake.Engine.OslcKmType? type, OslcKmSubType? oslcKmSubType, OslcKmBasicConfigurationUserControl myUserControl)
        {
            Tuple<OslcKmBasicConfigurationUserControl, Dictionary<OslcKmType, OslcKmBasicConfigurationUserControl>> myTuple = null;

            if (this.oslcKmBasicConfigurationUserControlStack.TryGetValue(ViewModel.OslcKmSource, out myTuple))
            {
                if (myTuple != null)
                {
                    if ((type.HasValue) && (!myTuple.Item2.ContainsKey(type.Value.GetOslcKmTypeForParsers(oslcKmSubType).AdaptOslcKmTypeForParsers())))
                    {
                        myTuple.Item2.Add(type.Value.GetOslcKmTypeForParsers(oslcKmSubType).AdaptOslcKmTypeForParsers(), myUserControl);
                    }
                }
                else
                {
                    myTuple = CreateTupleByOslcKmSourceAndOslcKmType(type, oslcKmSubType, myUserControl);

                    this.oslcKmBasicConfigurationUserControlStack[ViewModel.OslcKmSource] = myTuple;
                }
            }
            else
            {
                myTuple = CreateTupleByOslcKmSourceAndOslcKmType(type, oslcKmSubType, myUserControl);

                this.oslcKmBasicConfigurationUserControlStack.Add(ViewModel.OslcKmSource, myTuple);
            }
        }

        /// <summary>
        /// The shape follows the type. A type that has a value puts the control into a one-entry
        /// per-type dictionary with a null Item1. A null type stores the control as the source's
        /// single control with no dictionary.
        /// </summary>
        private static Tuple<OslcKmBasicConfigurationUserControl, Dictionary<OslcKmType, OslcKmBasicConfigurationUserControl>> CreateTupleByOslcKmSourceAndOslcKmType(Cake.Engine.OslcKmType? type, OslcKmSubType? oslcKmSubType, OslcKmBasicConfigurationUserControl myUserControl)
        {
            Tuple<OslcKmBasicConfigurationUserControl, Dictionary<OslcKmType, OslcKmBasicConfigurationUserControl>> myTuple;

            if (type.HasValue)
            {
                var myDictionary = new Dictionary<OslcKmType, OslcKmBasicConfigurationUserControl>();

                myDictionary.Add(type.Value.GetOslcKmTypeForParsers(oslcKmSubType).AdaptOslcKmTypeForParsers(), myUserControl);

                myTuple = new Tuple<OslcKmBasicConfigurationUserControl, Dictionary<OslcKmType, OslcKmBasicConfigurationUserControl>>(null, myDictionary);
            }
            else
            {
                myTuple = new Tuple<OslcKmBasicConfigurationUserControl, Dictionary<OslcKmType, OslcKmBasicConfigurationUserControl>>(myUserControl, null);
            }

            return myTuple;
        }

        /// <summary>
        /// Reads the advanced parameters with explicit defaults. UseActiveQualityDatabase defaults
        /// to true, and every other boolean defaults to false.
        /// </summary>
        public void LoadAdvancedConfigurationOptions(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {
            ViewModel.UseCustomCodeFiltering = oslcKmConfigurationOptions.GetBooleanParameterByNameFromConnectionParams("isRuleFilter", false);
            // UseCustomCodeFiltering is set on the line before because GetFilteringRule returns a
            // rule only when that flag is on.
            ViewModel.RuleToUseAtFiltering = this.GetFilteringRule(oslcKmConfigurationOptions, ViewModel.UseCustomCodeFiltering);
            ViewModel.GenerateSemanticClustersFromArtifacTypes = oslcKmConfigurationOptions.GetBooleanParameterByNameFromConnectionParams("GenerateClusters", false);
            ViewModel.IncludeArtifactWithAllTheContents = oslcKmConfigurationOptions.GetBooleanParameterByNameFromConnectionParams("ProcessFileMetadata", false);
            ViewModel.CustomModelDescription = oslcKmConfigurationOptions.GetStringParameterByNameFromConnectionParams("FileDescription");
            ViewModel.IncludeFileExistanceInformation = oslcKmConfigurationOptions.GetBooleanParameterByNameFromConnectionParams("IncludeMetaFile", false);

            var isActiveServer = oslcKmConfigurationOptions.GetBooleanParameterByNameFromConnectionParams("UseActiveQualityDatabase", true);
            var databaseId = oslcKmConfigurationOptions.GetIntegerParameterByNameFromConnectionParams("CustomQualityDatabase");

            var databaseName = string.Empty;

            // The name is looked up only for a positive id. For other ids the ontology control is
            // initialised with an empty name.
            if (databaseId > 0)
            {
                databaseName = this.GetDatabaseNameById(databaseId);
            }

            // The stored flag means "use the active database", while the control takes "use a
            // non-active server", hence the negation.
            this.useSpecificOntologyUserControl.Init(!isActiveServer, databaseName, databaseId, this.SelectSpecificOntology);
        }

        /// <summary>
        /// Returns null unless filtering is enabled, the stored code is positive and an engine is
        /// reachable through the indexer. The engine's rule set is loaded the first time only,
        /// guarded by its loaded flag, before the code is resolved.
        /// </summary>
        private RBS_Rule GetFilteringRule(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions, Boolean useCustomCodeFiltering)
        {
            RBS_Rule rule = null;

            if (oslcKmConfigurationOptions != null)
            {
                // This parameter name has to match the one SaveAdvancedConfigurationOptions
                // writes, or a saved rule would not be found on reload.
                var ruleCode = oslcKmConfigurationOptions.GetIntegerParameterByNameFromConnectionParams("RululeCod");

                if ((useCustomCodeFiltering) && (ruleCode > 0))
                {
                    var engine = this.GetOrCreateEngine();

                    if (engine != null)
                    {
                        if (!engine.IsRBSContentLoadedforConnectionWindow)
                        {
                            RBS_Rule.LoadAllRBSRulesForConnectionWindow(engine);
                        }

                        rule = engine.RBS_RuleFromCode(ruleCode);
                    }
                }
            }

            return rule;
        }

        /// <summary>
        /// Writes the same parameter names that LoadAdvancedConfigurationOptions reads, so a save
        /// and a later load round-trip the advanced tab.
        /// </summary>
        public void SaveAdvancedConfigurationOptions(OslcKmConfigurationOptionsBase oslcKmConfigurationOptions)
        {
            oslcKmConfigurationOptions.UpdateParameterByName("isRuleFilter", ViewModel.UseCustomCodeFiltering);

            // -1 is stored when no rule is chosen. GetFilteringRule treats any code that is not
            // positive as having no rule.
            var ruleCode = -1;

            if (ViewModel.RuleToUseAtFiltering != null)
            {
                ruleCode = ViewModel.RuleToUseAtFiltering.InternalCode;
            }

            oslcKmConfigurationOptions.UpdateParameterByName("RululeCod", ruleCode);

            oslcKmConfigurationOptions.UpdateParameterByName("GenerateClusters", ViewModel.GenerateSemanticClustersFromArtifacTypes);
            oslcKmConfigurationOptions.UpdateParameterByName("ProcessFileMetadata", ViewModel.IncludeArtifactWithAllTheContents);
            oslcKmConfigurationOptions.UpdateParameterByName("FileDescription", ViewModel.CustomModelDescription);
            oslcKmConfigurationOptions.UpdateParameterByName("IncludeMetaFile", ViewModel.IncludeFileExistanceInformation);

            oslcKmConfigurationOptions.UpdateParameterByName("UseActiveQualityDatabase", !this.useSpecificOntologyUserControl.UseNonActiveConnectionServer);

            // The database id is written only when positive. In the new options object built on
            // OK, having no database selected leaves this parameter out.
            if (this.useSpecificOntologyUserControl.SelectedQualityDatabaseId > 0)
            {
                oslcKmConfigurationOptions.UpdateParameterByName("CustomQualityDatabase", this.useSpecificOntologyUserControl.SelectedQualityDatabaseId);
            }
        }

        /// <summary>
        /// Clears the chosen filtering rule whenever the selected quality database changes, so a
        /// rule picked under the earlier selection is not saved with the new one.
        /// </summary>
        private void useSpecificOntologyUserControl_SelectedQualityDatabaseChanged()
        {
            ViewModel.RuleToUseAtFiltering = null;
        }

        /// <summary>
        /// Cancel only clears the rule. Otherwise the method opens the rule selection dialog,
        /// restricted to processing rules for OSLC-KM, and keeps the chosen rule only when the
        /// dialog returns true. With no indexer, nothing happens.
        /// </summary>
        private void SelectRbsRuleCommand(Boolean isCancel)
        {
            if (isCancel)
            {
                ViewModel.RuleToUseAtFiltering = null;
                return;
            }

            try
            {
                this.Cursor = Cursors.Wait;

                var indexer = this.GetOrCreateIndexer();

                if (indexer != null)
                {
                    var rbsRuleSelectionWindow = new RBSRuleSelectionWindow();

                    rbsRuleSelectionWindow.Init(indexer,
                                                null,
                                                CreateCompiler,
                                                GetDefaultParameters,
                                                null,
                                                RQSApp.qualityService,
                                                true,
                                                new RBSRuleType?(RBSRuleType.KmOslcRuleForProcessing),
                                                true,
                                                this);

                    // The wait cursor is reset before the modal dialog opens, so it does not stay
                    // on while the user picks a rule. The finally block resets it again when an
                    // exception skips this line.
                    this.Cursor = null;

                    if (rbsRuleSelectionWindow.ShowDialog() == true)
                    {
                        ViewModel.RuleToUseAtFiltering = rbsRuleSelectionWindow.SelectedRule;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, OslcKmConnectionWindowResources.CANNOT_SELECT_FILTER_RBS_RULE, WindowExtension.GetCurrentExeTitle(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                GenericLog.GetInstance().WriteException(ex);
            }
            finally
            {
                this.Cursor = null;
            }
        }

        private List<RuleParameter> GetDefaultParameters()
        {
            return OslcKmConnectionWindow.RbsCompiler.DefaultRuleParameters;
        }

        private RBS_RuleCompiler CreateCompiler()
        {
            return OslcKmConnectionWindow.RbsCompiler;
        }

        #endregion Specific Methods

        #region FuncionesSeptiembre2016

        #region Implementadas

        /// <summary>
        /// Passes the call to the caller's callback. Without one, the result is (null, null,
        /// false), read as no database chosen.
        /// </summary>
        protected Tuple<Int32?, String, Boolean> SelectSpecificOntology(Boolean isCancel)
        {
            Tuple<Int32?, String, Boolean> result = null;

            if (this.selectSpecificOntologyFunction != null)
            {
                result = this.selectSpecificOntologyFunction(isCancel);
            }
            else
            {
                result = new Tuple<int?, string, bool>(null, null, false);
            }

            return result;
        }

        /// <summary>
        /// Returns null when no lookup callback was given.
        /// </summary>
        protected String GetDatabaseNameById(Int32 databaseId)
        {
            String databaseName = null;

            if (this.getDatabaseNameByIdFunction != null)
            {
                databaseName = this.getDatabaseNameByIdFunction(databaseId);
            }

            return databaseName;
        }

        /// <summary>
        /// Returns null for quality projects, so basic-configuration controls get no database id or
        /// name in that mode. The name getter below follows the same rule.
        /// </summary>
        private Int32? GetSelectedQualityDataBase()
        {
            Int32? databaseId = null;

            if (!ViewModel.IsQualityProject)
            {
                databaseId = this.useSpecificOntologyUserControl.SelectedQualityDatabaseId;
            }

            return databaseId;
        }

        private string GetSelectedQualityDataBaseName()
        {
            string databaseName = null;

            if (!ViewModel.IsQualityProject)
            {
                databaseName = this.useSpecificOntologyUserControl.SelectedQualityDatabaseName;
            }

            return databaseName;
        }

        private Indexer.Indexer GetOrCreateIndexer()
        {
            Indexer.Indexer auxIndexer = null;

            if (this.getOrCreateIndexerFunction != null)
            {
                auxIndexer = this.getOrCreateIndexerFunction();
            }

            return auxIndexer;
        }

        /// <summary>
        /// Reaches the engine only through the indexer. A missing callback, or a null indexer,
        /// gives null.
        /// </summary>
        private CAKEEngine GetOrCreateEngine()
        {
            CAKEEngine auxEngine = null;

            var auxIndexer = this.GetOrCreateIndexer();

            if (auxIndexer != null)
            {
                auxEngine = auxIndexer.Repository;
            }

            return auxEngine;
        }

        #region Implementadas

        /// <summary>
        /// Validates in order: the connection information, then the basic-configuration control
        /// (when there is one), then the view model. A failure in one of the first two switches to
        /// tab 0 or tab 3. A failing view model check leaves the tab as it is. The final options
        /// are built before DialogResult is set, because setting DialogResult to true closes the
        /// dialog.
        /// </summary>
        private void Accept()
        {
            if (this.connectionInformationUserControl.Validate())
            {
                if ((ViewModel.OslcKmBasicConfigurationUserControl == null) || (ViewModel.OslcKmBasicConfigurationUserControl.Validate()))
                {
                    if (ViewModel.IsValid())
                    {
                        this.finalOslcKmConfigurationOptions = this.CreateOslcKmConfigurationOptionsWithSelections();
                        DialogResult = true;
                    }
                }
                else
                {
                    ViewModel.SelectedTabPageIndex = 3;
                }
            }
            else
            {
                ViewModel.SelectedTabPageIndex = 0;
            }
        }

        #endregion Implementadas

        #endregion

        /// <summary>
        /// Converts the WPF result to the WinForms enum for callers that expect it. Only true maps
        /// to OK, and both false and a null result, for example a closed window, map to Cancel.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog(Window owner)
        {
            base.Owner = owner;
            base.ShowDialog();
            return (base.DialogResult.HasValue ? (base.DialogResult.Value ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel) : System.Windows.Forms.DialogResult.Cancel);
        }

        #endregion FuncionesSeptiembre2016

        #region Métodos autogenerados

        #region Properties

        public string ConnectionName
        {
            get
            {
                return this.connectionInformationUserControl.ConnectionName;
            }
        }

        public string ConnectionDescription
        {
            get
            {
                return this.connectionInformationUserControl.ConnectionDescription;
            }
        }

        /// <summary>
        /// Returns the URI string of the options accepted on OK, or an empty string if OK was never
        /// accepted.
        /// </summary>
        public string GetSelectedProjectInternalCode
        {
            get
            {
                string str = string.Empty;

                if (this.finalOslcKmConfigurationOptions != null)
                {
                    str = this.finalOslcKmConfigurationOptions.UriString;
                }

                return str;
            }
        }

        public string GetSelectedConnectionString
        {
            get
            {
                string str = string.Empty;

                if (this.finalOslcKmConfigurationOptions != null)
                {
                    // The engine getter is passed as a delegate, so building the connection string
                    // can reach the engine through the indexer callback.
                    str = this.finalOslcKmConfigurationOptions.GetConnectionString(this.GetOrCreateEngine);
                }

                return str;
            }
        }

        #endregion Properties

        #region IConnectionDialog Members

        /// <summary>
        /// Returns the same URI string as GetSelectedProjectInternalCode.
        /// </summary>
        public string GetSelectedServerName
        {
            get
            {
                return GetSelectedProjectInternalCode;
            }
        }

        public string GetSelectedProjectName
        {
            get
            {
                string str = string.Empty;

                if (this.finalOslcKmConfigurationOptions != null)
                {
                    str = this.finalOslcKmConfigurationOptions.ProjectName;
                }

                return str;
            }
        }
        public bool IsQualityDBSelectorVisible
        {
            set
            {
            }
        }

        #endregion

        #region Atributos

        // The backing fields _ViewModel, _quarinorBanner, _connectionInformationUserControl and
        // _useSpecificOntologyUserControl are the XAML's named elements.

        private OslcKmConnectionWindowModel ViewModel
        {
            get
            {
                return _ViewModel;
            }
            // Synchronized makes this setter lock on the window instance while assigning. The
            // other named-element setters below do the same.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ViewModel = value;
            }
        }
        private Cake.Utilities.RowDefinitionExtended_Utilities _BannerRow;

        internal virtual Cake.Utilities.RowDefinitionExtended_Utilities BannerRow
        {
            get
            {
                return _BannerRow;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _BannerRow = value;
            }
        }
        private QuarinorCorporativeBannerUserControlWPF quarinorBanner
        {
            get
            {
                return _quarinorBanner;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _quarinorBanner = value;
            }
        }
        private ConnectionInformationUserControl connectionInformationUserControl
        {
            get
            {
                return _connectionInformationUserControl;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _connectionInformationUserControl = value;
            }
        }
        private UseSpecificOntologyUserControl useSpecificOntologyUserControl
        {
            get
            {
                return _useSpecificOntologyUserControl;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _useSpecificOntologyUserControl = value;
            }
        }

        #endregion Atributos

        #endregion Métodos autogenerados
    }
}
