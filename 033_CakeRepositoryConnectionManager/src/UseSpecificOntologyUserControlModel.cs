/*
 * Holds the state of the specific-ontology control: whether a non-active connection server is
 * used, the selected quality database's id and name, and the two commands the control wires in
 * Init. Every setter stores the value and raises a change notification under its name constant,
 * without an equality check. Clearing the id also clears the name.
 */
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;
using Cake.Engine;

namespace Cake.RepositoryConnectionManager
{
    public class UseSpecificOntologyUserControlModel : ViewModelBase
    {
        #region ViewModelProperty: UseNonActiveConnectionServer

        private bool _useNonActiveConnectionServer;
        private const string UseNonActiveConnectionServerPropertyName = "UseNonActiveConnectionServer";

        public bool UseNonActiveConnectionServer
        {
            get
            {
                return _useNonActiveConnectionServer;
            }
            set
            {
                _useNonActiveConnectionServer = value;
                OnPropertyChanged(UseNonActiveConnectionServerPropertyName);
            }
        }
        #endregion

        #region ViewModelProperty: UseNonActiveConnectionChangedCommand

        /// <summary>
        /// Set by the control's Init to a handler that receives the new checked state; the view
        /// model only holds it.
        /// </summary>
        private DelegateCommand<bool> _useNonActiveConnectionChangedCommand;
        private const string UseNonActiveConnectionChangedCommandPropertyName = "UseNonActiveConnectionChangedCommand";
        /// <summary>
        /// This command notifies the user control when the use of a non active connection changes.
        /// </summary>
        public DelegateCommand<bool> UseNonActiveConnectionChangedCommand
        {

            get
            {
                return _useNonActiveConnectionChangedCommand;
            }

            set
            {
                _useNonActiveConnectionChangedCommand = value;
                OnPropertyChanged(UseNonActiveConnectionChangedCommandPropertyName);
            }
        }

        #endregion

        #region ViewModelProperty: SelectedQualityDatabaseName

        /// <summary>
        /// The name can become null without being set directly, whenever SelectedQualityDatabaseId
        /// is set to null.
        /// </summary>
        private string _SelectedQualityDatabaseName;
        private const string SelectedQualityDatabaseNamePropertyName = "SelectedQualityDatabaseName";
        /// <summary>
        /// Display name of selected quality database
        /// </summary>
        public string SelectedQualityDatabaseName
        {
            get
            {
                return _SelectedQualityDatabaseName;
            }
            set
            {
                _SelectedQualityDatabaseName = value;
                OnPropertyChanged(SelectedQualityDatabaseNamePropertyName);
            }
        }

        #endregion

        #region ViewModelProperty: SelectedQualityDatabaseId

        private int? _selectedQualityDatabaseId;
        private const string SelectedQualityDatabaseIdPropertyName = "SelectedQualityDatabaseId";
        /// <summary>
        /// Selected quality database id
        /// </summary>
        public int? SelectedQualityDatabaseId
        {
            get
            {
                return _selectedQualityDatabaseId;
            }
            // The id notification goes out first. When the value is null, a name notification
            // follows through the name's own setter. To keep a name alongside a null id, set the
            // id before the name, or the name is lost.
            set
            {
                _selectedQualityDatabaseId = value;
                OnPropertyChanged(SelectedQualityDatabaseIdPropertyName);

                //if no value then name is empty
                if (!value.HasValue)
                {
                    SelectedQualityDatabaseName = null;
                }
            }
        }

        #endregion

        #region ViewModelProperty: SelectQualityDataBaseCommand

        /// <summary>
        /// Set by the control's Init. Its bool argument is passed unchanged to the selection
        /// callback as the cancel flag.
        /// </summary>
        private DelegateCommand<bool> _SelectQualityDataBaseCommand;
        private const string SelectQualityDataBaseCommandPropertyName = "SelectQualityDataBaseCommand";

        public DelegateCommand<bool> SelectQualityDataBaseCommand
        {
            get
            {
                return _SelectQualityDataBaseCommand;
            }
            set
            {
                _SelectQualityDataBaseCommand = value;
                OnPropertyChanged(SelectQualityDataBaseCommandPropertyName);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UseSpecificOntologyUserControlModel class.
        /// </summary>
        public UseSpecificOntologyUserControlModel()
        {
        }

        #endregion

    }
}
