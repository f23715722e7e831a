/*
 * View model for the connection window. It holds the tab index, the chosen source kind, hosted
 * child controls, option flags, RBS rule filtering and the OK and Cancel command slots. Changing
 * OslcKmSource runs the OslcKmSourceChanged command and then advances the tab index by one step
 * for cluster or extraComponent and by two for any other source, so navigation happens only when
 * that command is set. Several setters cascade into others. Turning off
 * IncludeArtifactWithAllTheContents clears its two dependent values. Unchecking custom code
 * filtering clears the rule. The rule and ontology flags notify their derived read-only
 * properties. OnValidateField returns an empty string for every field.
 */
using Cake.Engine;
using System.Windows;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.RepositoryConnectionManager
{
    public class OslcKmConnectionWindowModel : ValidatableViewModelBase
    {
        /// <summary>
        /// The defaults are the first tab, the master ontology source, specific-ontology selection
        /// allowed and not a quality project. With these, IsUseSpecificOntologyVisible starts true.
        /// </summary>
        public OslcKmConnectionWindowModel()
        {
            // The constructor writes the backing fields directly, so no notifications or
            // source-change navigation run during construction.
            this._selectedTabPageIndex = 0;
            this._oslcKmSource = OslcKmSource.masterOntology;
            this._canShowSelectionOfSpecificOntology = true;
            this._isQualityProject = false;

            // Unlike the other commands, this one is created here, so it is ready before anything
            // binds to it.
            this.UseCustomCodeFilteringChangedCommand = new DelegateCommand<bool>((bool isChecked) =>
            {
                this.UseCustomCodeFilteringChanged(isChecked);
            });
        }

        #region Properties

        #region SelectedTabPageIndex

        private int _selectedTabPageIndex;
        private const string SelectedTabPageIndexPropertyName = "SelectedTabPageIndex";
        public int SelectedTabPageIndex
        {
            get { return _selectedTabPageIndex; }
            set
            {
                // Setting the current index again raises no notification.
                if (_selectedTabPageIndex != value)
                {
                    _selectedTabPageIndex = value;
                    this.OnPropertyChanged(SelectedTabPageIndexPropertyName);
                }
            }
        }

        #endregion

        #region OslcKmSources

        private OslcKmSource _oslcKmSource;
        private const string OslcKmSourcePropertyName = "OslcKmSource";
        public OslcKmSource OslcKmSource
        {
            get { return _oslcKmSource; }
            set
            {
                // Reselecting the current source does nothing, so the command is not run again and
                // the tab does not move.
                if (_oslcKmSource != value)
                {
                    _oslcKmSource = value;
                    this.OnPropertyChanged(OslcKmSourcePropertyName);

                    // Without a command, the new source is stored and notified but the tab index
                    // stays where it was.
                    if (this.OslcKmSourceChanged != null)
                    {
                        // The command runs before the tab moves, so its handler sees the new
                        // source while the old tab is still selected.
                        this.OslcKmSourceChanged.Execute(value);

                        // The step is relative to the current tab. From tab 0, choosing cluster
                        // gives tab 1. From tab 1, choosing masterOntology gives tab 3.
                        if (_oslcKmSource == OslcKmSource.cluster || _oslcKmSource == OslcKmSource.extraComponent)
                        {
                            // checked makes an increment past int.MaxValue throw OverflowException
                            // instead of wrapping to a negative index.
                            this.SelectedTabPageIndex = checked(this.SelectedTabPageIndex + 1);
                        }
                        else
                        {
                            this.SelectedTabPageIndex = checked(this.SelectedTabPageIndex + 2);
                        }
                    }
                }
            }
        }

        #endregion

        #region OslcKmSourceChanged

        private DelegateCommand<object> _oslcKmSourceChanged;
        private const string OslcKmSourceChangedPropertyName = "OslcKmSourceChanged";
        public DelegateCommand<object> OslcKmSourceChanged
        {
            get { return _oslcKmSourceChanged; }
            set
            {
                _oslcKmSourceChanged = value;
                this.OnPropertyChanged(OslcKmSourceChangedPropertyName);
            }
        }

        #endregion

        #region OslcKmTypeUserControl

        /// <summary>
        /// The view model holds control instances directly so the window can host whichever control
        /// is assigned through binding.
        /// </summary>
        private OslcKmTypeSelectorUserControl _OslcKmTypeUserControl;
        private const string OslcKmTypeUserControlPropertyName = "OslcKmTypeUserControl";
        public OslcKmTypeSelectorUserControl OslcKmTypeUserControl
        {
            get { return _OslcKmTypeUserControl; }
            set
            {
                _OslcKmTypeUserControl = value;
                this.OnPropertyChanged(OslcKmTypeUserControlPropertyName);
            }
        }

        #endregion

        #region oslcKmBasicConfigurationUserControl

        private OslcKmBasicConfigurationUserControl _oslcKmBasicConfigurationUserControl;
        private const string OslcKmBasicConfigurationUserControlPropertyName = "OslcKmBasicConfigurationUserControl";
        public OslcKmBasicConfigurationUserControl OslcKmBasicConfigurationUserControl
        {
            get { return _oslcKmBasicConfigurationUserControl; }
            set
            {
                // The guard compares references, so assigning the same control instance raises no
                // notification.
                if (_oslcKmBasicConfigurationUserControl != value)
                {
                    _oslcKmBasicConfigurationUserControl = value;
                    this.OnPropertyChanged(OslcKmBasicConfigurationUserControlPropertyName);
                }
            }
        }

        #endregion

        #region GenerateSemanticClustersFromArtifacTypes

        private bool _generateSemanticClustersFromArtifacTypes;
        private const string GenerateSemanticClustersFromArtifacTypesPropertyName = "GenerateSemanticClustersFromArtifacTypes";
        public bool GenerateSemanticClustersFromArtifacTypes
        {
            get { return _generateSemanticClustersFromArtifacTypes; }
            set
            {
                _generateSemanticClustersFromArtifacTypes = value;
                this.OnPropertyChanged(GenerateSemanticClustersFromArtifacTypesPropertyName);
            }
        }

        #endregion

        #region IncludeArtifactWithAllTheContents

        private bool _includeArtifactWithAllTheContents;
        private const string IncludeArtifactWithAllTheContentsPropertyName = "IncludeArtifactWithAllTheContents";
        public bool IncludeArtifactWithAllTheContents
        {
            get { return _includeArtifactWithAllTheContents; }
            set
            {
                if (_includeArtifactWithAllTheContents != value)
                {
                    _includeArtifactWithAllTheContents = value;
                    this.OnPropertyChanged(IncludeArtifactWithAllTheContentsPropertyName);

                    // Turning the option off resets IncludeFileExistanceInformation to false and
                    // CustomModelDescription to null. Turning it back on does not restore the old
                    // values.
                    if (!_includeArtifactWithAllTheContents)
                    {
                        this.IncludeFileExistanceInformation = false;
                        this.CustomModelDescription = null;
                    }
                }
            }
        }

        #endregion

        #region IncludeFileExistanceInformation

        private bool _includeFileExistanceInformation;
        private const string IncludeFileExistanceInformationPropertyName = "IncludeFileExistanceInformation";
        public bool IncludeFileExistanceInformation
        {
            get { return _includeFileExistanceInformation; }
            set
            {
                _includeFileExistanceInformation = value;
                this.OnPropertyChanged(IncludeFileExistanceInformationPropertyName);
            }
        }
        #endregion

        #region CustomModelDescription

        private string _customModelDescription;
        private const string CustomModelDescriptionPropertyName = "CustomModelDescription";
        public string CustomModelDescription
        {
            get { return _customModelDescription; }
            set
            {
                _customModelDescription = value;
                this.OnPropertyChanged(CustomModelDescriptionPropertyName);
            }
        }

        #endregion

        #region CanShowSelectionOfCustomCodeFiltering

        private bool _canShowSelectionOfCustomCodeFiltering;
        private const string CanShowSelectionOfCustomCodeFilteringPropertyName = "CanShowSelectionOfCustomCodeFiltering";
        public bool CanShowSelectionOfCustomCodeFiltering
        {
            get { return _canShowSelectionOfCustomCodeFiltering; }
            set
            {
                _canShowSelectionOfCustomCodeFiltering = value;
                this.OnPropertyChanged(CanShowSelectionOfCustomCodeFilteringPropertyName);
            }
        }

        #endregion

        #region UseCustomCodeFiltering

        private bool _useCustomCodeFiltering;
        private const string UseCustomCodeFilteringPropertyName = "UseCustomCodeFiltering";
        public bool UseCustomCodeFiltering
        {
            get { return _useCustomCodeFiltering; }
            set
            {
                _useCustomCodeFiltering = value;
                this.OnPropertyChanged(UseCustomCodeFilteringPropertyName);
            }
        }

        #endregion

        #region UseCustomCodeFilteringChangedCommand

        /// <summary>
        /// The command's parameter is a bool carrying the checkbox state, which the constructor
        /// forwards to UseCustomCodeFilteringChanged.
        /// </summary>
        private DelegateCommand<bool> _useCustomCodeFilteringChangedCommand;
        private const string UseCustomCodeFilteringChangedCommandPropertyName = "UseCustomCodeFilteringChangedCommand";
        public DelegateCommand<bool> UseCustomCodeFilteringChangedCommand
        {
            get { return _useCustomCodeFilteringChangedCommand; }
            set
            {
                _useCustomCodeFilteringChangedCommand = value;
                this.OnPropertyChanged(UseCustomCodeFilteringChangedCommandPropertyName);
            }
        }

        /// <summary>
        /// Only unchecking has an effect: the selected rule is cleared. Checking keeps whatever
        /// rule is set.
        /// </summary>
        private void UseCustomCodeFilteringChanged(bool isChecked)
        {
            if (!isChecked)
            {
                this.RuleToUseAtFiltering = null;
            }
        }

        #endregion

        #region RuleToUseAtFiltering

        private RBS_Rule _ruleToUseAtFiltering;
        private const string RuleToUseAtFilteringPropertyName = "RuleToUseAtFiltering";
        private const string SelectedRbsRuleNamePropertyName = "SelectedRbsRuleName";
        public RBS_Rule RuleToUseAtFiltering
        {
            get { return _ruleToUseAtFiltering; }
            set
            {
                _ruleToUseAtFiltering = value;
                this.OnPropertyChanged(RuleToUseAtFilteringPropertyName);
                // SelectedRbsRuleName is computed from the rule, so it is notified here whenever
                // the rule changes.
                this.OnPropertyChanged(SelectedRbsRuleNamePropertyName);
            }
        }

        public string SelectedRbsRuleName
        {
            get
            {
                // An empty string, not null, is returned when no rule is selected, so bound text
                // shows nothing.
                string result = string.Empty;
                if(this.RuleToUseAtFiltering != null)
                {
                    result = this.RuleToUseAtFiltering.Name;
                }

                return result;
            }
        }

        #endregion

        #region SelectRbsRuleCommand

        private DelegateCommand<object> _selectRbsRuleCommand;
        private const string SelectRbsRuleCommandPropertyName = "SelectRbsRuleCommand";
        public DelegateCommand<object> SelectRbsRuleCommand
        {
            get { return _selectRbsRuleCommand; }
            set
            {
                _selectRbsRuleCommand = value;
                this.OnPropertyChanged(SelectRbsRuleCommandPropertyName);
            }
        }

        #endregion

        #region CancelRbsRuleCommand

        private DelegateCommand<object> _cancelRbsRuleCommand;
        private const string CancelRbsRuleCommandPropertyName = "CancelRbsRuleCommand";
        public DelegateCommand<object> CancelRbsRuleCommand
        {
            get { return _cancelRbsRuleCommand; }
            set
            {
                _cancelRbsRuleCommand = value;
                this.OnPropertyChanged(CancelRbsRuleCommandPropertyName);
            }
        }

        #endregion

        #region CanShowSelectionOfSpecificOntology

        private bool _canShowSelectionOfSpecificOntology;
        private const string CanShowSelectionOfSpecificOntologyPropertyName = "CanShowSelectionOfSpecificOntology";
        public bool CanShowSelectionOfSpecificOntology
        {
            get { return _canShowSelectionOfSpecificOntology; }
            set
            {
                _canShowSelectionOfSpecificOntology = value;
                this.OnPropertyChanged(CanShowSelectionOfSpecificOntologyPropertyName);
                // The visibility flag depends on this value, so both notifications are raised.
                this.OnPropertyChanged(IsUseSpecificOntologyVisiblePropertyName);
            }
        }

        #endregion

        #region IsQualityProject

        private bool _isQualityProject;
        private const string IsQualityProjectPropertyName = "IsQualityProject";
        public bool IsQualityProject
        {
            get { return _isQualityProject; }
            set
            {
                _isQualityProject = value;
                this.OnPropertyChanged(IsQualityProjectPropertyName);
                // IsQualityProject also feeds IsUseSpecificOntologyVisible, so a change notifies
                // both.
                this.OnPropertyChanged(IsUseSpecificOntologyVisiblePropertyName);
            }
        }

        #endregion

        #region ShowBanner

        private bool _ShowBanner;
        private const string ShowBannerPropertyName = "ShowBanner";
        public bool ShowBanner
        {
            get { return _ShowBanner; }
            set
            {
                _ShowBanner = value;
                this.OnPropertyChanged(ShowBannerPropertyName);
            }
        }

        #endregion

        #region IsUseSpecificOntologyVisible

        private const string IsUseSpecificOntologyVisiblePropertyName = "IsUseSpecificOntologyVisible";
        public bool IsUseSpecificOntologyVisible
        {
            // For example, with CanShowSelectionOfSpecificOntology true and IsQualityProject false
            // this is true. Setting IsQualityProject to true turns it false.
            get { return this.CanShowSelectionOfSpecificOntology && !this.IsQualityProject; }
        }

        #endregion

        #region CancelCommand

        private DelegateCommand<object> _cancelCommand;
        private const string CancelCommandPropertyName = "CancelCommand";
        public DelegateCommand<object> CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                _cancelCommand = value;
                this.OnPropertyChanged(CancelCommandPropertyName);
            }
        }

        #endregion

        #region OkCommand

        private DelegateCommand<object> _okCommand;
        private const string OkCommandPropertyName = "OkCommand";
        public DelegateCommand<object> OkCommand
        {
            get { return _okCommand; }
            set
            {
                _okCommand = value;
                this.OnPropertyChanged(OkCommandPropertyName);
            }
        }

        #endregion

        #endregion


        #region Overrides of ViewModelBase

        /// <summary>
        /// The same empty string is returned for every field name, so this model produces no
        /// field-specific message.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            return string.Empty;
        }

        #endregion
    }
}
