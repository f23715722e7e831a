/*
 * Holds the state behind SelectConfigurationUserControl: the shown configuration list, the
 * selected configuration and project area, the global flag and the OK command. Every setter stores
 * the value and calls OnPropertyChanged with the property's name, even if the value is unchanged,
 * so bound controls refresh. Three of those names are set in the constructor and exposed through
 * read-only properties, while the other two use private constants. The control writes these
 * properties in Init and in its selection handler, and the window reads them through the control.
 */
using Quarinor.Face.Dng;
using System.Collections.Generic;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Garravik.RmsConnectionManager
{
    public class SelectConfigurationUserControl_ViewModel : ViewModelBase
    {
        #region Constructors and Destructors

        public SelectConfigurationUserControl_ViewModel()
            : base()
        {
            // Each string equals the name of the property it reports, which is what bindings
            // listen for.
            this._ConfigurationViewPropertyName = "ConfigurationView";
            this._SelectedConfigurationPropertyName = "SelectedConfiguration";
            this._SelectedProjectAreaPropertyName = "SelectedProjectArea";
        }

        #endregion Constructors and Destructors

        #region Variables and Properties
        #region Local variables

        private bool _isGlobalConfigurationSelected = default(bool);
        /// <summary>
        /// Written by the control's Init; the control uses it to show or hide the project-area
        /// selector.
        /// </summary>
        public bool IsGlobalConfigurationSelected
        {
            get { return this._isGlobalConfigurationSelected; }

            set
            {
                this._isGlobalConfigurationSelected = value;
                this.OnPropertyChanged(IsGlobalConfigurationSelectedPropertyName);
            }
        }
        private const string IsGlobalConfigurationSelectedPropertyName = "IsGlobalConfigurationSelected";

        #endregion Local variables

        #region ConfigurationView

        private string _ConfigurationViewPropertyName;
        public string ConfigurationViewPropertyName
        {
            get
            {
                return _ConfigurationViewPropertyName;
            }
        }

        private List<DNGConfiguration> _configurationView;
        /// <summary>
        /// The notification fires only when the whole list is replaced. Adding or removing items in
        /// the existing List&lt;T&gt; raises nothing.
        /// </summary>
        public List<DNGConfiguration> ConfigurationView
        {
            get
            {
                return this._configurationView;
            }
            set
            {
                this._configurationView = value;
                this.OnPropertyChanged(this.ConfigurationViewPropertyName);
            }
        }

        #endregion ConfigurationView

        #region SelectedConfiguration

        private string _SelectedConfigurationPropertyName;
        public string SelectedConfigurationPropertyName
        {
            get
            {
                return _SelectedConfigurationPropertyName;
            }
        }

        private DNGConfiguration _selectedConfiguration = default(DNGConfiguration);
        /// <summary>
        /// Compared with default(DNGConfiguration) by the control's IsConfigurationSelected, so
        /// assigning default here means no selection.
        /// </summary>
        public DNGConfiguration SelectedConfiguration
        {
            get
            {
                return this._selectedConfiguration;
            }

            set
            {
                this._selectedConfiguration = value;
                this.OnPropertyChanged(this.SelectedConfigurationPropertyName);
            }
        }

        #endregion SelectedConfiguration

        #region SelectedProjectArea

        private string _SelectedProjectAreaPropertyName;
        public string SelectedProjectAreaPropertyName
        {
            get
            {
                return _SelectedProjectAreaPropertyName;
            }
        }

        private ProjectArea _selectedProjectArea = default(ProjectArea);
        /// <summary>
        /// Set to null by the control's handler when the placeholder or an unknown title is chosen.
        /// </summary>
        public ProjectArea SelectedProjectArea
        {
            get
            {
                return this._selectedProjectArea;
            }

            set
            {
                this._selectedProjectArea = value;
                this.OnPropertyChanged(this.SelectedProjectAreaPropertyName);
            }
        }

        #endregion SelectedProjectArea

        #region OkCommand

        private const string OkCommandPropertyName = "OkCommand";

        private DelegateCommand<object> _okCommand = null;

        /// <summary>
        /// Null until the control's Init receives a non-null double-click action.
        /// </summary>
        public DelegateCommand<object> OkCommand
        {
            get
            {
                return this._okCommand;
            }

            set
            {
                this._okCommand = value;
                this.OnPropertyChanged(OkCommandPropertyName);
            }
        }

        #endregion OkCommand

        #endregion Variables and Properties
    }
}
