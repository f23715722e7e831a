/*
 * Holds the editable state of a connection dialog: connection name and description, authentication
 * and context URIs, credentials, the chosen project area, project and configuration, and the names
 * and URIs of four quality attributes. Each setter raises a property-change notification. Choosing
 * a different project clears the quality attribute names and the chosen configuration. Field
 * validation goes through the OnValidateField override: required fields must not be blank, and the
 * connection name must pass the uniqueness function given to Init. Each failure marks one of three
 * tabs, and NavigatePageView later moves SelectedTabPageIndex to the first marked tab and clears
 * that mark.
 */
using Cake.Engine;
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Quarinor.Face;
using Quarinor.Face.Dng;
using System.Windows;

namespace Garravik.RmsConnectionManager
{
    /// <summary>
    /// OnValidateField overrides a member of ValidatableViewModelBase and receives a field name as
    /// a string. It compares that name against the public *PropertyName getters, so each name
    /// string here has to equal the name of the property it describes.
    /// </summary>
    public class DngConnectionWindowViewModel : ValidatableViewModelBase
    {
        /// <summary>
        /// Uniqueness check for the connection name, supplied by Init. It is null until Init runs,
        /// and while it is null ValidateConnectionName only checks for blanks.
        /// </summary>
        private Func<string, int?, bool> validationFunction;
        /// <summary>
        /// Passed unchanged, together with the typed name, to
        /// RmsConnectionManagerSettings.ValidateName. It stays null until Init sets it.
        /// </summary>
        private int? connectionId;


        /// <summary>
        /// Each *PropertyName field holds the text passed to OnPropertyChanged and matched in
        /// OnValidateField. If a property is renamed, its string has to be changed too, or
        /// notifications and validation will use a name no binding knows.
        /// </summary>
        private string _QualityNamePropertyName = "QualityName";
        private string _qualityName;

        private string _QualityURIPropertyName = "QualityURI";
        private string _qualityURI;

        private string _QualitySummaryNamePropertyName = "QualitySummaryName";
        private string _qualitySummaryName;

        private string _QualitySummaryURIPropertyName = "QualitySummaryURI";
        private string _qualitySummaryURI;

        private string _QualityDateNamePropertyName = "QualityDateName";
        private string _qualityDateName;

        private string _QualityDateURIPropertyName = "QualityDateURI";
        private string _qualityDateURI;

        private string _QualityValueNamePropertyName = "QualityValueName";
        private string _qualityValueName;

        private string _QualityValueURIPropertyName = "QualityValueURI";
        private string _qualityValueURI;

        private string _ConnectionNamePropertyName = "ConnectionName";
        private string _connectionName;

        private string _ConnectionDescriptionPropertyName = "ConnectionDescription";
        private string _connectionDescription;

        private string _AuthUriPropertyName = "AuthUri";
        private string _authUri;

        /// <summary>
        /// Some name strings are const and others are instance fields. Both kinds are passed to
        /// OnPropertyChanged in the same way.
        /// </summary>
        private string _GlobalConfigurationUri;
        private const string GlobalConfigurationUriPropertyName = "GlobalConfigurationUri";

        private string _projectAreaOfGC;
        private const string ProjectAreaOfGCPropertyName = "ProjectAreaOfGC";

        private bool _isContextUriFromGC;
        private const string IsContextUriFromGCPropertyName = "IsContextUriFromGC";

        private string _ContextUriPropertyName = "ContextUri";
        private string _contextUri;

        private string _UserNamePropertyName = "UserName";
        private string _userName;

        private string _ConsumerKeyPropertyName = "ConsumerKey";
        private string _consumerKey;

        private string _ConsumerSecretPropertyName = "ConsumerSecret";
        private string _consumerSecret;

        /// <summary>
        /// The value is "ProjectView". It matches the ProjectView property, not this field's own
        /// name.
        /// </summary>
        private string _ProjectsViewPropertyName = "ProjectView";
        private IList _projectView;

        private ProjectArea _selectedProjectArea;
        private const string SelectedProjectAreaPropertyName = "SelectedProjectArea";
        private string _SelectedProjectAreaNamePropertyName = "SelectedProjectAreaName";

        private string _SelectedProjectPropertyName = "SelectedProject";
        private IProject _selectedProject;

        /// <summary>
        /// The value is "IsAnyProjectSelected", so raising it from the SelectedProject setter makes
        /// bindings re-read that computed property. The bool field below is not read by
        /// IsAnyProjectSelected, which gets its value from SelectedProject instead.
        /// </summary>
        private string _EnableAttributeSelectorGBPropertyName = "IsAnyProjectSelected";
        private bool _isAnyProjectSelected = false;

        private bool _isGlobalConfigurationSelected;
        private const string IsGlobalConfigurationSelectedPropertyName = "IsGlobalConfigurationSelected";

        private DNGConfiguration _selectedConfiguration;
        private const string SelectedConfigurationPropertyName = "SelectedConfiguration";
        /// <summary>
        /// These two names belong to computed getters that have no backing field. The
        /// SelectedConfiguration setter raises them so bindings refresh the derived values.
        /// </summary>
        private const string SelectedConfigurationNamePropertyName = "SelectedConfigurationName";
        private const string SelectedConfigurationTypePropertyName = "SelectedConfigurationType";

        private string _UseNonActiveConnectionServer2PropertyName = "UseNonActiveConnectionServer2";
        private bool _useNonActiveConnectionServer2 = false;


        /// <summary>
        /// Unlike most name fields, these are public readonly and are read directly, with no getter
        /// property in between.
        /// </summary>
        public readonly string SelectedQualityDataBasePropertyName = "SelectedQualityDataBase";
        private Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow mySelectedQualityDataBase;


        public readonly string ModuleModelCheckedPropertyName = "ModuleModelChecked";
        /// <summary>
        /// Starts true while FolderModelChecked starts false. The two setters are independent, so
        /// nothing here keeps them mutually exclusive.
        /// </summary>
        private bool myModuleModelChecked = true;

        public readonly string FolderModelCheckedPropertyName = "FolderModelChecked";
        private bool myFolderModelChecked = false;

        private string _ShowQualityDbSelectorPropertyName = "ShowQualityDbSelector";
        /// <summary>
        /// The quality database selector starts visible.
        /// </summary>
        private bool _showQualityDbSelector = true;

        private string _IsConnectedPropertyName = "IsConnected";
        private bool _IsConnected;

        private string _SelectedArtifactTypeToIdentifyAsWorkproduct;
        private const string SelectedArtifactTypeToIdentifyAsWorkproductPropertyName = "SelectedArtifactTypeToIdentifyAsWorkproduct";

        /// <summary>
        /// Leaves validationFunction and connectionId unset. Init supplies them after construction.
        /// </summary>
        public DngConnectionWindowViewModel()
        {
        }

        /// <summary>
        /// Stores the name-uniqueness check and the id of the connection being edited. A second
        /// call replaces both values.
        /// </summary>
        public void Init(Func<string, int?, bool> validationFunction, int? connectionId)
        {
            this.validationFunction = validationFunction;
            this.connectionId = connectionId;
        }

        public string QualityNamePropertyName
        {
            get
            {
                return _QualityNamePropertyName;
            }
        }

        /// <summary>
        /// Raises a change on every assignment, even when the new value equals the old one. The
        /// other plain setters in this class behave the same way, apart from SelectedProject and
        /// SelectedQualityDataBase.
        /// </summary>
        public string QualityName
        {
            get { return _qualityName; }
            set
            {
                _qualityName = value;
                OnPropertyChanged(QualityNamePropertyName);
            }
        }

        public string QualityURIPropertyName
        {
            get
            {
                return _QualityURIPropertyName;
            }
        }

        public string QualityURI
        {
            get { return _qualityURI; }
            set
            {
                _qualityURI = value;
                OnPropertyChanged(QualityURIPropertyName);
            }
        }

        public string QualitySummaryNamePropertyName
        {
            get
            {
                return _QualitySummaryNamePropertyName;
            }
        }

        public string QualitySummaryName
        {
            get { return _qualitySummaryName; }
            set
            {
                _qualitySummaryName = value;
                OnPropertyChanged(QualitySummaryNamePropertyName);
            }
        }

        public string QualitySummaryURIPropertyName
        {
            get
            {
                return _QualitySummaryURIPropertyName;
            }
        }

        public string QualitySummaryURI
        {
            get { return _qualitySummaryURI; }
            set
            {
                _qualitySummaryURI = value;
                OnPropertyChanged(QualitySummaryURIPropertyName);
            }
        }

        public string QualityDateNamePropertyName
        {
            get
            {
                return _QualityDateNamePropertyName;
            }
        }

        public string QualityDateName
        {
            get { return _qualityDateName; }
            set
            {
                _qualityDateName = value;
                OnPropertyChanged(QualityDateNamePropertyName);
            }
        }

        public string QualityDateURIPropertyName
        {
            get
            {
                return _QualityDateURIPropertyName;
            }
        }

        public string QualityDateURI
        {
            get { return _qualityDateURI; }
            set
            {
                _qualityDateURI = value;
                OnPropertyChanged(QualityDateURIPropertyName);
            }
        }

        public string QualityValueNamePropertyName
        {
            get
            {
                return _QualityValueNamePropertyName;
            }
        }

        public string QualityValueName
        {
            get { return _qualityValueName; }
            set
            {
                _qualityValueName = value;
                OnPropertyChanged(QualityValueNamePropertyName);
            }
        }

        public string QualityValueURIPropertyName
        {
            get
            {
                return _QualityValueURIPropertyName;
            }
        }

        public string QualityValueURI
        {
            get { return _qualityValueURI; }
            set
            {
                _qualityValueURI = value;
                OnPropertyChanged(QualityValueURIPropertyName);
            }
        }

        public string ConnectionNamePropertyName
        {
            get
            {
                return _ConnectionNamePropertyName;
            }
        }

        public string ConnectionName
        {
            get { return _connectionName; }
            set
            {
                _connectionName = value;
                OnPropertyChanged(ConnectionNamePropertyName);
            }
        }

        public string ConnectionDescriptionPropertyName
        {
            get
            {
                return _ConnectionDescriptionPropertyName;
            }
        }

        public string ConnectionDescription
        {
            get { return _connectionDescription; }
            set
            {
                _connectionDescription = value;
                OnPropertyChanged(ConnectionDescriptionPropertyName);
            }
        }

        public string AuthUriPropertyName
        {
            get
            {
                return _AuthUriPropertyName;
            }
        }
        public string AuthUri
        {
            get
            {
                return _authUri;
            }
            set
            {
                _authUri = value;
                OnPropertyChanged(AuthUriPropertyName);
            }
        }

        /// <summary>
        /// Its name is a const, so it has no public *PropertyName getter. OnValidateField does not
        /// check it, so it is never flagged as blank.
        /// </summary>
        public string GlobalConfigurationUri
        {
            get { return _GlobalConfigurationUri; }
            set
            {
                _GlobalConfigurationUri = value;
                OnPropertyChanged(GlobalConfigurationUriPropertyName);
            }
        }

        public string ProjectAreaOfGC
        {
            get { return _projectAreaOfGC; }
            set
            {
                _projectAreaOfGC = value;
                OnPropertyChanged(ProjectAreaOfGCPropertyName);
            }
        }

        /// <summary>
        /// Stored and announced only. Nothing in this class reads it to decide anything.
        /// </summary>
        public bool IsContextUriFromGC
        {
            get { return _isContextUriFromGC; }
            set
            {
                _isContextUriFromGC = value;
                OnPropertyChanged(IsContextUriFromGCPropertyName);
            }
        }

        public string ContextUriPropertyName
        {
            get
            {
                return _ContextUriPropertyName;
            }
        }

        public string ContextUri
        {
            get { return _contextUri; }
            set
            {
                _contextUri = value;
                OnPropertyChanged(ContextUriPropertyName);
            }
        }

        public string UserNamePropertyName
        {
            get
            {
                return _UserNamePropertyName;
            }
        }
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged(UserNamePropertyName);
            }
        }

        public string ConsumerKeyPropertyName
        {
            get
            {
                return _ConsumerKeyPropertyName;
            }
        }
        public string ConsumerKey
        {
            get { return _consumerKey; }
            set
            {
                _consumerKey = value;
                OnPropertyChanged(ConsumerKeyPropertyName);
            }
        }

        public string ConsumerSecretPropertyName
        {
            get { return _ConsumerSecretPropertyName; }
        }

        public string ConsumerSecret
        {
            get { return _consumerSecret; }
            set
            {
                _consumerSecret = value;
                OnPropertyChanged(ConsumerSecretPropertyName);
            }
        }

        public string ProjectsViewPropertyName
        {
            get { return _ProjectsViewPropertyName; }
        }

        /// <summary>
        /// A non-generic IList, so any list type can be bound. ClearProjects empties this by
        /// writing the field directly.
        /// </summary>
        public IList ProjectView
        {
            get { return _projectView; }
            set
            {
                _projectView = value;
                OnPropertyChanged(ProjectsViewPropertyName);
            }
        }

        /// <summary>
        /// Raises two names. SelectedProjectAreaName is computed from this field, and
        /// OnValidateField checks the project area under SelectedProjectAreaName rather than
        /// SelectedProjectArea.
        /// </summary>
        public ProjectArea SelectedProjectArea
        {
            get { return _selectedProjectArea; }
            set
            {
                _selectedProjectArea = value;
                OnPropertyChanged(SelectedProjectAreaPropertyName);
                OnPropertyChanged(SelectedProjectAreaNamePropertyName);
            }
        }

        public string SelectedProjectAreaNamePropertyName
        {
            get { return _SelectedProjectAreaNamePropertyName; }
        }

        /// <summary>
        /// Returns an empty string when no area is selected. For example, a null area gives "",
        /// while an area whose Name is "Alpha" gives "Alpha".
        /// </summary>
        public string SelectedProjectAreaName
        {
            get
            {
                string selectedProjectAreaName = string.Empty;

                if (_selectedProjectArea != null)
                {
                    selectedProjectAreaName = _selectedProjectArea.Name;
                }

                return selectedProjectAreaName;
            }

        }

        public string SelectedProjectPropertyName
        {
            get { return _SelectedProjectPropertyName; }
        }

        /// <summary>
        /// The only setter here that ignores assignments equal to the current value. Because
        /// IProject is an interface, the != test compares references.
        /// </summary>
        public IProject SelectedProject
        {
            get
            {
                return _selectedProject;
            }
            set
            {
                if (_selectedProject != value)
                {
                    _selectedProject = value;
                    OnPropertyChanged(SelectedProjectPropertyName);
                    OnPropertyChanged(EnableAttributeSelectorGBPropertyName);

                    // A different project makes the earlier attribute choices stale, so the four
                    // quality names are cleared. Each assignment goes through its setter and
                    // raises its own notification.
                    QualityValueName = String.Empty;
                    QualityName = String.Empty;
                    QualityDateName = String.Empty;
                    QualitySummaryName = String.Empty;
                    // Going through the property, rather than the field, raises the three
                    // configuration notifications. As a result, SelectedConfigurationName falls
                    // back to the resource default and SelectedConfigurationType falls back to
                    // int.
                    SelectedConfiguration = null;
                }
            }
        }

        public string EnableAttributeSelectorGBPropertyName
        {
            get { return _EnableAttributeSelectorGBPropertyName; }
        }

        /// <summary>
        /// Computed on each read. It turns true as soon as SelectedProject holds any non-null
        /// value.
        /// </summary>
        public bool IsAnyProjectSelected
        {
            get
            {
                return (SelectedProject != null);
            }
        }

        /// <summary>
        /// Also raises SelectedConfigurationType, so bindings re-read the type whenever this flag
        /// changes, even though the getter of that property does not read the flag.
        /// </summary>
        public bool IsGlobalConfigurationSelected
        {
            get
            {
                return _isGlobalConfigurationSelected;
            }
            set
            {
                this._isGlobalConfigurationSelected = value;
                this.OnPropertyChanged(IsGlobalConfigurationSelectedPropertyName);
                this.OnPropertyChanged(SelectedConfigurationTypePropertyName);
            }
        }

        /// <summary>
        /// Null is accepted here and clears the selection. This is how the SelectedProject setter
        /// resets it.
        /// </summary>
        public DNGConfiguration SelectedConfiguration
        {
            get
            {
                return _selectedConfiguration;
            }
            set
            {
                this._selectedConfiguration = value;
                this.OnPropertyChanged(SelectedConfigurationPropertyName);
                this.OnPropertyChanged(SelectedConfigurationNamePropertyName);
                this.OnPropertyChanged(SelectedConfigurationTypePropertyName);
            }
        }

        /// <summary>
        /// Declared as object, but it always returns a string. With no configuration it returns
        /// DngConnectionWindowResources.DefaultConfigurationName; otherwise it returns the
        /// configuration's Name.
        /// </summary>
        public object SelectedConfigurationName
        {
            get
            {
                string SelectedConfigurationName =
                    DngConnectionWindowResources.DefaultConfigurationName;

                if (_selectedConfiguration != null)
                {
                    SelectedConfigurationName = _selectedConfiguration.Name;
                }

                return SelectedConfigurationName;
            }

        }

        /// <summary>
        /// With no configuration selected it returns typeof(int). Otherwise it returns the MyType
        /// of the selected DNGConfiguration.
        /// </summary>
        public Type SelectedConfigurationType
        {
            get
            {
                Type SelectedConfigurationType;

                if (_selectedConfiguration != null)
                {
                    SelectedConfigurationType = _selectedConfiguration.MyType;
                }
                else
                {
                    SelectedConfigurationType = typeof(int);
                }

                return SelectedConfigurationType;
            }

        }


        public string UseNonActiveConnectionServer2PropertyName
        {
            get
            {
                return _UseNonActiveConnectionServer2PropertyName;
            }
        }

        public bool UseNonActiveConnectionServer2
        {
            get
            {
                return _useNonActiveConnectionServer2;
            }
            set
            {
                _useNonActiveConnectionServer2 = value;
                OnPropertyChanged(UseNonActiveConnectionServer2PropertyName);
            }
        }

        public Quarinor.Licensing.Server.RqsConnectionsDataSet.RqsConnectionsRow SelectedQualityDataBase
        {
            get { return mySelectedQualityDataBase; }
            set
            {
                // A null assignment is ignored without any notification, so once a row has been
                // chosen it cannot be cleared through this property.
                if (value != null)
                {
                    mySelectedQualityDataBase = value;
                    OnPropertyChanged(SelectedQualityDataBasePropertyName);
                }
            }
        }

        public bool ModuleModelChecked
        {
            get { return myModuleModelChecked; }
            set
            {
                myModuleModelChecked = value;
                OnPropertyChanged(ModuleModelCheckedPropertyName);
            }
        }

        public bool FolderModelChecked
        {
            get { return myFolderModelChecked; }
            set
            {
                myFolderModelChecked = value;
                OnPropertyChanged(FolderModelCheckedPropertyName);
            }
        }

        public string ShowQualityDbSelectorPropertyName
        {
            get
            {
                return _ShowQualityDbSelectorPropertyName;
            }
        }

        public bool ShowQualityDbSelector
        {
            get { return _showQualityDbSelector; }
            set
            {
                _showQualityDbSelector = value;
                OnPropertyChanged(ShowQualityDbSelectorPropertyName);
            }
        }

        /// <summary>
        /// Passes the private name field directly, because this property has no public
        /// *PropertyName getter.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _IsConnected;
            }
            set
            {
                _IsConnected = value;
                OnPropertyChanged(_IsConnectedPropertyName);
            }
        }

        public string SelectedArtifactTypeToIdentifyAsWorkproduct
        {
            get { return _SelectedArtifactTypeToIdentifyAsWorkproduct; }
            set
            {
                _SelectedArtifactTypeToIdentifyAsWorkproduct = value;
                OnPropertyChanged(SelectedArtifactTypeToIdentifyAsWorkproductPropertyName);
            }
        }

        #region Commands
        /// <summary>
        /// None of these commands is created in this class. Each is assigned through its setter,
        /// and the notification lets a bound view pick up a replacement command.
        /// </summary>
        private string _OkCommandPropertyName = "OkCommand";
        private CommandBase _OkCommand;
        public CommandBase OkCommand
        {
            get { return _OkCommand; }
            set
            {
                _OkCommand = value;
                OnPropertyChanged(_OkCommandPropertyName);
            }
        }

        private string _SelectQualityDataBaseCommandPropertyName = "SelectQualityDataBaseCommand";
        private CommandBase _SelectQualityDataBaseCommand;
        public CommandBase SelectQualityDataBaseCommand
        {
            get { return _SelectQualityDataBaseCommand; }
            set
            {
                _SelectQualityDataBaseCommand = value;
                OnPropertyChanged(_SelectQualityDataBaseCommandPropertyName);
            }
        }

        private string _RefreshCommandPropertyName = "RefreshCommand";
        private CommandBase _RefreshCommand;
        public CommandBase RefreshCommand
        {
            get { return _RefreshCommand; }
            set
            {
                _RefreshCommand = value;
                OnPropertyChanged(_RefreshCommandPropertyName);
            }
        }

        private string _ProjectDependantClearCommandPropertyName
            = "ProjectDependantClearCommand";
        private CommandBase _ProjectDependantClearCommand;
        public CommandBase ProjectDependantClearCommand
        {
            get { return _ProjectDependantClearCommand; }
            set
            {
                _ProjectDependantClearCommand = value;
                OnPropertyChanged(_ProjectDependantClearCommandPropertyName);
            }
        }

        private string _SearchAttributePropertyName
            = "SearchAttributeCommand";
        /// <summary>
        /// The command parameter is an AttributeType, which tells the handler which quality
        /// attribute to search for. CancelAttributeCommand takes the same kind of parameter.
        /// </summary>
        private DelegateCommand<AttributeType> _searchAttribute;
        public DelegateCommand<AttributeType> SearchAttributeCommand
        {
            get { return _searchAttribute; }
            set
            {
                _searchAttribute = value;
                OnPropertyChanged(_SearchAttributePropertyName);
            }
        }

        private string _CancelAttributePropertyName
            = "CancelAttributeCommand";
        private DelegateCommand<AttributeType> _cancelAttribute;
        public DelegateCommand<AttributeType> CancelAttributeCommand
        {
            get { return _cancelAttribute; }
            set
            {
                _cancelAttribute = value;
                OnPropertyChanged(_CancelAttributePropertyName);
            }
        }

        private string _SelectConfigurationPropertyName
            = "SelectConfigurationCommand";
        /// <summary>
        /// These commands take an untyped object parameter, so the handler has to cast whatever the
        /// view passes in.
        /// </summary>
        private DelegateCommand<object> _selectConfiguration;
        public DelegateCommand<object> SelectConfigurationCommand
        {
            get { return _selectConfiguration; }
            set
            {
                _selectConfiguration = value;
                OnPropertyChanged(_SelectConfigurationPropertyName);
            }
        }

        private string _CancelConfigurationCommandPropertyName
            = "CancelConfigurationCommand";
        private DelegateCommand<object> _CancelConfigurationCommand;
        public DelegateCommand<object> CancelConfigurationCommand
        {
            get { return _CancelConfigurationCommand; }
            set
            {
                _CancelConfigurationCommand = value;
                OnPropertyChanged(_CancelConfigurationCommandPropertyName);
            }
        }

        private string _SelectProjectAreaPropertyName
            = "SelectProjectAreaCommand";
        private DelegateCommand<object> _selectProjectArea;
        public DelegateCommand<object> SelectProjectAreaCommand
        {
            get { return _selectProjectArea; }
            set
            {
                _selectProjectArea = value;
                OnPropertyChanged(_SelectProjectAreaPropertyName);
            }
        }

        private string _CancelSelectProjectAreaPropertyName
            = "CancelSelectProjectAreaCommand";
        private DelegateCommand<object> _cancelSelectProjectArea;
        public DelegateCommand<object> CancelSelectProjectAreaCommand
        {
            get { return _cancelSelectProjectArea; }
            set
            {
                _cancelSelectProjectArea = value;
                OnPropertyChanged(_CancelSelectProjectAreaPropertyName);
            }
        }

        private string _SelectArtifactCommandPropertyName = "SelectArtifactCommand";
        private DelegateCommand<object> _SelectArtifactCommand;
        public DelegateCommand<object> SelectArtifactCommand
        {
            get { return _SelectArtifactCommand; }
            set
            {
                _SelectArtifactCommand = value;
                OnPropertyChanged(_SelectArtifactCommandPropertyName);
            }
        }

        private string _CancelArtifactCommandPropertyName = "CancelArtifactCommand";
        private DelegateCommand<object> _CancelArtifactCommand;
        public DelegateCommand<object> CancelArtifactCommand
        {
            get { return _CancelArtifactCommand; }
            set
            {
                _CancelArtifactCommand = value;
                OnPropertyChanged(_CancelArtifactCommandPropertyName);
            }
        }

        #endregion

        /// <summary>
        /// Maps a property name to its validator using exact ordinal comparison, so a name
        /// differing only in case matches nothing. For example, "ConnectionName" runs
        /// ValidateConnectionName, while "connectionname" yields an empty result. An empty result
        /// means no error.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string validateResult = string.Empty;

            if (string.CompareOrdinal(fieldName, this.ConnectionNamePropertyName) == 0)
            {
                validateResult = this.ValidateConnectionName();
            }
            else if (string.CompareOrdinal(fieldName, this.AuthUriPropertyName) == 0)
            {
                validateResult = this.ValidateAuthUri();
            }
            else if (string.CompareOrdinal(fieldName, this.ContextUriPropertyName) == 0)
            {
                validateResult = this.ValidateContextUri();
            }
            else if (string.CompareOrdinal(fieldName, this.UserNamePropertyName) == 0)
            {
                validateResult = this.ValidateUserName();
            }
            else if (string.CompareOrdinal(fieldName, this.ConsumerSecretPropertyName) == 0)
            {
                validateResult = this.ValidateConsumerSecret();
            }
            else if (string.CompareOrdinal(fieldName, this.ConsumerKeyPropertyName) == 0)
            {
                validateResult = this.ValidateConsumerKey();
            }
            else if (string.CompareOrdinal(fieldName, this.SelectedProjectAreaNamePropertyName) == 0)
            {
                validateResult = this.ValidateSelectedProjectArea();
            }
            else if (string.CompareOrdinal(fieldName, this.SelectedProjectPropertyName) == 0)
            {
                validateResult = this.ValidateProject();
            }
            else if (string.CompareOrdinal(fieldName, this.QualityNamePropertyName) == 0)
            {
                validateResult = this.ValidateAttribute(AttributeType.Quality);
            }
            else if (string.CompareOrdinal(fieldName, this.QualityValueNamePropertyName) == 0)
            {
                validateResult = this.ValidateAttribute(AttributeType.QualityLevelName);
            }
            else if (string.CompareOrdinal(fieldName, this.QualityDateNamePropertyName) == 0)
            {
                validateResult = this.ValidateAttribute(AttributeType.QualityDate);
            }
            else if (string.CompareOrdinal(fieldName, this.QualitySummaryNamePropertyName) == 0)
            {
                validateResult = this.ValidateAttribute(AttributeType.QualitySummary);
            }

            // Names with no branch, such as QualityURI, GlobalConfigurationUri or
            // ConnectionDescription, fall through and return an empty string.
            return validateResult;
        }

        /// <summary>
        /// Set to true by any failing Connect-tab check. Only NavigatePageView sets it back to
        /// false, so an error stays marked after the field has been corrected until navigation
        /// runs.
        /// </summary>
        private bool errorAtConnectionTab = false;
        /// <summary>
        /// A blank or whitespace name takes precedence and returns the blank message without
        /// calling the uniqueness check. Only a non-blank name reaches
        /// RmsConnectionManagerSettings.ValidateName, and only when Init has supplied a function.
        /// </summary>
        internal string ValidateConnectionName()
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(this.ConnectionName))
            {
                result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
            }
            else if (validationFunction != null && !RmsConnectionManagerSettings.ValidateName(validationFunction,
                this.ConnectionName, connectionId))
            {             
                // Reached when ValidateName returns false for the name and connectionId passed in.
                // For example, "   " gives the blank message, while a non-blank name rejected by
                // the function gives ConnectionName_Already_Exists.
                result = DngConnectionWindowResources.ConnectionName_Already_Exists;
            }

            // A non-empty message marks the Connect tab. A passing check leaves the flag unchanged
            // rather than clearing it.
            if (!string.IsNullOrWhiteSpace(result))
            {
                this.errorAtConnectionTab = true;
            }

            return result;
        }

        /// <summary>
        /// Only rejects null, empty or whitespace text. The value is not parsed as a URI, so any
        /// non-blank string passes.
        /// </summary>
        internal string ValidateAuthUri()
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(this.AuthUri))
            {
                result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
            }

            if (!string.IsNullOrWhiteSpace(result))
            {
                this.errorAtConnectionTab = true;
            }

            return result;
        }

        /// <summary>
        /// Same blank-only rule as ValidateAuthUri. A failure marks the Connect tab.
        /// </summary>
        internal string ValidateContextUri()
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(this.ContextUri))
            {
                result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
            }

            if (!string.IsNullOrWhiteSpace(result))
            {
                this.errorAtConnectionTab = true;
            }

            return result;
        }

        /// <summary>
        /// Rejects a null, empty or whitespace user name and marks the Connect tab when it does.
        /// </summary>
        internal string ValidateUserName()
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(this.UserName))
            {
                result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
            }

            if (!string.IsNullOrWhiteSpace(result))
            {
                this.errorAtConnectionTab = true;
            }

            return result;
        }

        /// <summary>
        /// Blank check only. A failure marks the Connect tab, the same as for the other
        /// credentials.
        /// </summary>
        internal string ValidateConsumerKey()
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(this.ConsumerKey))
            {
                result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
            }

            if (!string.IsNullOrWhiteSpace(result))
            {
                this.errorAtConnectionTab = true;
            }

            return result;
        }

        /// <summary>
        /// Same blank check as ValidateConsumerKey, applied to the secret.
        /// </summary>
        internal string ValidateConsumerSecret()
        {
            string result = string.Empty;

            if (string.IsNullOrWhiteSpace(this.ConsumerSecret))
            {
                result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
            }

            if (!string.IsNullOrWhiteSpace(result))
            {
                this.errorAtConnectionTab = true;
            }

            return result;
        }

        /// <summary>
        /// Marks the Environment tab. Set by the project area and project validators, and cleared
        /// only by NavigatePageView.
        /// </summary>
        private bool errorAtEnviromentTab = false;
        /// <summary>
        /// Fails only when no area object is selected. An area whose Name is empty still passes.
        /// </summary>
        internal string ValidateSelectedProjectArea()
        {
            string result = string.Empty;

            if (this.SelectedProjectArea == null)
            {
                result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
            }

            if (!string.IsNullOrWhiteSpace(result))
            {
                this.errorAtEnviromentTab = true;
            }

            return result;
        }

        /// <summary>
        /// Fails when SelectedProject is null, which also means IsAnyProjectSelected is false.
        /// </summary>
        internal string ValidateProject()
        {
            string result = string.Empty;

            if (this.SelectedProject == null)
            {
                result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
            }

            if (!string.IsNullOrWhiteSpace(result))
            {
                this.errorAtEnviromentTab = true;
            }

            return result;
        }

        /// <summary>
        /// Marks the Configuration tab for a blank quality attribute name. It is cleared only by
        /// NavigatePageView.
        /// </summary>
        private bool errorAtConfigurationsTab = false;
        /// <summary>
        /// Checks the name property that belongs to the given attribute. The URI properties are
        /// never checked. An AttributeType with no case leaves the result empty and the flag
        /// untouched.
        /// </summary>
        internal string ValidateAttribute(AttributeType type)
        {
            string result = string.Empty;

            switch (type)
            {
                case AttributeType.Quality:
                    if (string.IsNullOrWhiteSpace(this.QualityName))
                    {
                        result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
                    }
                    break;
                case AttributeType.QualityDate:
                    if (string.IsNullOrWhiteSpace(this.QualityDateName))
                    {
                        result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
                    }
                    break;
                // QualityLevelName is checked against QualityValueName, which matches the pairing
                // used in OnValidateField.
                case AttributeType.QualityLevelName:
                    if (string.IsNullOrWhiteSpace(this.QualityValueName))
                    {
                        result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
                    }
                    break;
                case AttributeType.QualitySummary:
                    if (string.IsNullOrWhiteSpace(this.QualitySummaryName))
                    {
                        result = DngConnectionWindowResources.FieldCannotBeBlankMsg;
                    }
                    break;
            }

            // Runs after the switch, so every failing case marks the same tab through this one
            // test.
            if (!string.IsNullOrWhiteSpace(result))
            {
                this.errorAtConfigurationsTab = true;
            }

            return result;
        }

        /// <summary>
        /// Only drops a list that holds at least one item. A null list, or one with zero items, is
        /// left as it is.
        /// </summary>
        public void ClearProjects()
        {
            if (this._projectView != null && this._projectView.Count > 0)
            {
                this._projectView = null;
            }
        }

        #region NavigatePageView
        /// <summary>
        /// Relies on the enum values matching the tab indices of the view: Connect is 0,
        /// Environment is 1 and Configuration is 2.
        /// </summary>
        public void SetSelectedTabPage(DngConfigurationTab tab)
        {
            this.SelectedTabPageIndex = (int)tab;
        }

        /// <summary>
        /// The explicit numbers are cast straight into SelectedTabPageIndex, so reordering these
        /// members would change which tab is shown.
        /// </summary>
        public enum DngConfigurationTab
        {
            Connect = 0,
            Environment = 1,
            Configuration = 2
        }

        private string _SelectedTabPageIndexPropertyName = "SelectedTabPageIndex";
        private int _selectedTabPageIndex;
        /// <summary>
        /// Raises a change on every set, so assigning the current index again still notifies the
        /// view.
        /// </summary>
        public int SelectedTabPageIndex
        {
            get
            {
                return _selectedTabPageIndex;
            }
            set
            {
                _selectedTabPageIndex = value;
                this.OnPropertyChanged(this._SelectedTabPageIndexPropertyName);
            }
        }

        /// <summary>
        /// Jumps to only one tab per call, checking Connect, then Environment, then Configuration,
        /// and clears only the flag it acted on. For example, with a blank ConnectionName and no
        /// project, the first call selects tab 0 and the second selects tab 1.
        /// </summary>
        public void NavigatePageView()
        {
            // The Connect tab wins whenever its flag is set, even if the other tabs also have
            // errors.
            if (this.errorAtConnectionTab)
            {
                this.SetSelectedTabPage(DngConnectionWindowViewModel.DngConfigurationTab.Connect);
                this.errorAtConnectionTab = false;
                return;
            }
            // Reached only when the Connect tab has no marked error.
            if (this.errorAtEnviromentTab)
            {
                this.SetSelectedTabPage(DngConnectionWindowViewModel.DngConfigurationTab.Environment);
                this.errorAtEnviromentTab = false;
                return;
            }
            // Checked last. When no flag is set, the method returns without changing the tab.
            if (this.errorAtConfigurationsTab)
            {
                this.SetSelectedTabPage(DngConnectionWindowViewModel.DngConfigurationTab.Configuration);
                this.errorAtConfigurationsTab = false;
                return;
            }
        }
        #endregion
    }
}
