/*
 * View model for a window that lists the block configurations of one project in a requirement
 * management system, holding only bindable state and no behaviour of its own. Each property setter
 * stores its value and raises a change notification through OnPropertyChanged from ViewModelBase.
 * The commands are assigned from outside, so what OK, Cancel, Back, row configuration and default
 * creation do is decided by whoever sets them. MainGroupboxHeader has no backing field and is
 * computed from Rms and ProjectName, which is why both of those setters also announce it.
 */
using System.Collections.Generic;
using System.Linq;
using Privara.Windows.MVVM.Commands;
using System.Windows;
using Privara.Windows.MVVM.ViewModels;

namespace Garravik.RmsConnectionManager
{
    public class BlocksOverviewViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Requirement management system whose blocks label is read by MainGroupboxHeader; it is
        /// passed on as is, with no null check here.
        /// </summary>
        private Cake.Engine.RequirementManagementSystem _rms;
        private string _projectName;
        /// <summary>
        /// Replacing the whole list raises a notification, but adding to or removing from the same
        /// List instance does not, because List&lt;T&gt; reports no collection changes.
        /// </summary>
        private List<Quarinor.Face.Configs.BlockConfiguration> _blockConfigurations;

        private CommandBase _configureRowCommand;
        private CommandBase _cancelCommand;
        private CommandBase _okCommand;
        private CommandBase _backCommand;
        private CommandBase _createDefaultConfigurationCommand;

        /// <summary>
        /// Names handed to OnPropertyChanged; each must match its public property name exactly, or
        /// bound views will not refresh.
        /// </summary>
        private const string BlockConfigurationsPropertyName = "BlockConfigurations";
        private const string RmsPropertyName = "Rms";
        private const string ProjectNamePropertyName = "ProjectName";
        /// <summary>
        /// No field stands behind this name; it is raised by the ProjectName and Rms setters
        /// because the header text depends on both.
        /// </summary>
        private const string MainGroupboxHeaderPropertyName = "MainGroupboxHeader";
        private const string ConfigureRowCommandPropertyName = "ConfigureRowCommand";
        private const string CancelCommandPropertyName = "CancelCommand";
        private const string OKCommandPropertyName = "OKCommand";
        private const string BackCommandPropertyName = "BackCommand";
        private const string CreateDefaultConfigurationCommandPropertyName = "CreateDefaultConfigurationCommand";
        #endregion

        /// <summary>
        /// Sets the create button text, shows the back button and sets the window title before any
        /// binding reads them.
        /// </summary>
        public BlocksOverviewViewModel() : base() 
        {
            _createButtonText = ExcelWizardStep6WindowResources.CreateButton_Content;
            _backButtonVisible = true;
            // The title comes from the step 2 resource set's ReqIF entry, not from this window's
            // own resources.
            _windowTitle = ExcelWizardStep2WindowResources.Window_Title_ReqIF;
        }
        #region Properties
        public List<Quarinor.Face.Configs.BlockConfiguration> BlockConfigurations
		{
			get
			{
				return _blockConfigurations;
			}
			set 
			{
                _blockConfigurations = value;
                // Raised on every set, even when the same list instance is assigned again.
                OnPropertyChanged(BlockConfigurationsPropertyName);
			}
		}

        public string ProjectName
        {
            get
            {
                return _projectName;
            }
            set
            {
                _projectName = value;
                OnPropertyChanged(ProjectNamePropertyName);
                // The header embeds the project name, so it is announced here as well so that a
                // bound header is read again.
                OnPropertyChanged(MainGroupboxHeaderPropertyName);
            }
        }

        public Cake.Engine.RequirementManagementSystem Rms
        {
            get
            {
                return _rms;
            }
            set
            {
                _rms = value;
                OnPropertyChanged(RmsPropertyName);
                // The header's blocks label is derived from the RMS, so changing it also refreshes
                // the header.
                OnPropertyChanged(MainGroupboxHeaderPropertyName);
            }
        }

        public string MainGroupboxHeader
        {
            get
            {
                // A null project name is replaced by an empty string and written back to the field
                // without any notification, so after the header has been read ProjectName returns
                // "" rather than null.
                if (_projectName == null)
                {
                    _projectName = string.Empty;
                }
                // Fills the resource format string using the formatter returned by
                // StringFormatter.GetInstance(); argument 0 is the blocks label for the current
                // RMS and argument 1 is the project name.
                return string.Format(Cake.Utilities.StringFormatter.GetInstance(), Garravik.RmsConnectionManager.My.Resources.Resources.GROUPBOX_AVAILABLE_BLOCKS_FOR_PROJECT_FORMAT,
                    Quarinor.Bll.RequirementManagementSystemResources.Blocks(_rms), _projectName);
            }
        }

        /// <summary>
        /// ICommand ConfigureRowCommand
        /// </summary>
        public CommandBase ConfigureRowCommand
        {
            get
            {
                return _configureRowCommand;
            }
            set
            {
                _configureRowCommand = value;
                OnPropertyChanged(ConfigureRowCommandPropertyName);
            }
        }

        /// <summary>
        /// ICommand CancelCommand
        /// </summary>
        public CommandBase CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
            set
            {
                _cancelCommand = value;
                OnPropertyChanged(CancelCommandPropertyName);
            }
        }

        /// <summary>
        /// ICommand OKCommand
        /// </summary>
        public CommandBase OKCommand
        {
            get
            {
                return _okCommand;
            }
            set
            {
                _okCommand = value;
                OnPropertyChanged(OKCommandPropertyName);
            }
        }

        /// <summary>
        /// ICommand BackCommand
        /// </summary>
        public CommandBase BackCommand
        {
            get
            {
                return _backCommand;
            }
            set
            {
                _backCommand = value;
                OnPropertyChanged(BackCommandPropertyName);
            }
        }

        /// <summary>
        /// ICommand CreateDefaultConfigurationCommand
        /// </summary>
        public CommandBase CreateDefaultConfigurationCommand
        {
            get
            {
                return _createDefaultConfigurationCommand;
            }
            set
            {
                _createDefaultConfigurationCommand = value;
                OnPropertyChanged(CreateDefaultConfigurationCommandPropertyName);
            }
        }

        #region Field CreateButtonText

        /// <summary>
        /// PropertyName for CreateButtonText
        /// </summary>
        private const string CreateButtonTextPropertyName = "CreateButtonText";

        /// <summary>
        /// Text from the Create button
        /// </summary>
        private string _createButtonText;

        /// <summary>
        /// Text from the Create button
        /// </summary>
        public string CreateButtonText
        {
            get { return _createButtonText; }
            set
            {
                _createButtonText = value;
                // Only this property is announced, so changing the text after construction updates
                // a bound button label.
                OnPropertyChanged(CreateButtonTextPropertyName);
            }
        }

        #endregion

        #region Field BackButtonVisible

        /// <summary>
        /// PropertyName for BackButtonVisible
        /// </summary>
        private const string BackButtonVisiblePropertyName = "BackButtonVisible";

        /// <summary>
        /// Whether the back button should be visible
        /// </summary>
        private bool _backButtonVisible;

        /// <summary>
        /// Whether the back button should be visible
        /// </summary>
        public bool BackButtonVisible
        {
            get { return _backButtonVisible; }
            set
            {
                // Defaults to true from the constructor; the setter allows a caller to hide the
                // back button.
                _backButtonVisible = value;
                OnPropertyChanged(BackButtonVisiblePropertyName);
            }
        }

        #endregion

        #region Field CanCreateDefaultConfiguration

        /// <summary>
        /// PropertyName for CanCreateDefaultConfiguration
        /// </summary>
        private const string CanCreateDefaultConfigurationPropertyName = "CanCreateDefaultConfiguration";

        /// <summary>
        /// CanCreateDefaultConfiguration
        /// </summary>
        private bool _CanCreateDefaultConfiguration;

        /// <summary>
        /// CanCreateDefaultConfiguration
        /// </summary>
        public bool CanCreateDefaultConfiguration
        {
            get
            {
                // A plain flag set from outside; nothing in this class ties it to
                // CreateDefaultConfigurationCommand.
                return _CanCreateDefaultConfiguration;
            }
            set
            {
                _CanCreateDefaultConfiguration = value;
                OnPropertyChanged(CanCreateDefaultConfigurationPropertyName);
            }
        }

        #endregion

        #region Field WindowTitle

        /// <summary>
        /// PropertyName for WindowTitle
        /// </summary>
        private const string WindowTitlePropertyName = "WindowTitle";

        /// <summary>
        /// WindowTitle
        /// </summary>
        private string _windowTitle;

        /// <summary>
        /// WindowTitle
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return _windowTitle;
            }
            set
            {
                _windowTitle = value;
                // Raised on every set, with no equality check.
                OnPropertyChanged(WindowTitlePropertyName);
            }
        }

        #endregion
        #endregion
    }
}
