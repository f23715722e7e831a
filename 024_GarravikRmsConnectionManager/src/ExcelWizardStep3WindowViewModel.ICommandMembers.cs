/*
 * Holds the page's eight column selections as strings and the twenty commands the window assigns
 * in Init. Each string setter stores the value and then raises OnPropertyChanged with the
 * property's name, so a bound control refreshes when the window writes a guessed, picked or reset
 * column. The command properties are plain stored slots whose setters raise no notification, so a
 * binding that has already read a command does not see a later assignment.
 */
using System;
using System.Windows.Input;
using Privara.Windows.MVVM.Base;

namespace Garravik.RmsConnectionManager
{
    public partial class ExcelWizardStep3WindowViewModel
    {
        #region Fields

        /// <summary>
        /// Backing fields for the selections. Each holds either a column name or the SELECT_COLUMN
        /// placeholder text that the window writes in Init.
        /// </summary>
        string _version;
        string _changeNumberFromBaseline;
        string _hierarchyLevel;
        string _inTracesCounter;
        string _outTracesCounter;
        string _url;
        string _customIdentifier;
		/// <summary>
		/// The filter-condition selection. Unlike the others it is never guessed; it is only copied
		/// from the tester or picked by the user.
		/// </summary>
		string _condition;

		// Commands
		ICommand _selectCustomIdentifierColumnCommand,
            _selectConditionColumnCommand,
            _selectVersionColumnCommand,
            _selectChangeNumberFromBaselineColumnCommand,
            _selectInTracesCounterColumnCommand,
            _selectOutTracesCounterColumnCommand,
            _selectHierarchyLevelColumnCommand,
            _selectUrlColumnCommand,
            _deleteCustomIdentifierColumnCommand,
            _deleteConditionColumnCommand,
            _deleteVersionColumnCommand,
            _deleteChangeNumberFromBaselineColumnCommand,
            _deleteInTracesCounterColumnCommand,
            _deleteOutTracesCounterColumnCommand,
            _deleteHierarchyLevelColumnCommand,
            _deleteUrlColumnCommand,

            // Buttons
            _OKCommand,
            _cancelCommand,
            _backCommand,
            _TestCommand;
        #endregion Fields

        #region Properties

        /// <summary>
        /// The setter stores before notifying, so listeners read the new value. The string passed
        /// must match the property name exactly, or bindings on Version are not refreshed.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set { _version = value; OnPropertyChanged("Version"); }
        }
        /// <summary>
        /// Set in Init from the tester or by guessing. SetConfiguration_Step3 copies it into the
        /// tester's ChangeFromBaselineCounterColumn.
        /// </summary>
        public string ChangeNumberFromBaseline
        {
            get { return _changeNumberFromBaseline; }
            set { _changeNumberFromBaseline = value; OnPropertyChanged("ChangeNumberFromBaseline"); }
        }
        /// <summary>
        /// Maps to the tester's HierarchyLevelColumn. "Level" is one of the names the window may
        /// guess for it.
        /// </summary>
        public string HierarchyLevel
        {
            get { return _hierarchyLevel; }
            set { _hierarchyLevel = value; OnPropertyChanged("HierarchyLevel"); }
        }
        /// <summary>
        /// The in- and out-trace counters follow the same pattern, each mapping to its own tester
        /// column.
        /// </summary>
        public string InTracesCounter
        {
            get { return _inTracesCounter; }
            set { _inTracesCounter = value; OnPropertyChanged("InTracesCounter"); }
        }
        public string OutTracesCounter
        {
            get { return _outTracesCounter; }
            set { _outTracesCounter = value; OnPropertyChanged("OutTracesCounter"); }
        }
        /// <summary>
        /// Maps to the tester's UrlColumn. A value equal to the placeholder, ignoring case, is
        /// saved as empty.
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; OnPropertyChanged("Url"); }
        }
        /// <summary>
        /// Maps to the tester's CustomIdentifierColumn. When guessing it, the window tries PUID
        /// first.
        /// </summary>
        public string CustomIdentifier
        {
            get { return _customIdentifier; }
            set { _customIdentifier = value; OnPropertyChanged("CustomIdentifier"); }
        }

        /// <summary>
        /// Written to the tester's FilterReqColumn, with the same store-then-notify order as the
        /// other selections.
        /// </summary>
        public string Condition
        {
            get
            {
                return this._condition;
            }
            set
            {
                this._condition = value; OnPropertyChanged("Condition");
            }
        }
        #endregion Properties

        #region Commands

        /// <summary>
        /// Command to validate the Excel Optional parameters
        /// </summary>
        public ICommand OKCommand
        {
            // No change notification is raised here. The window assigns this command in Init, and
            // its handler runs GoNext.
            get { return _OKCommand; }
            set { _OKCommand = value; }
        }
        /// <summary>
        /// Command to cancel to the Excel Optional parameters
        /// </summary>
        public ICommand CancelCommand
        {
            // Runs the window's Cancel prompt. The command discards Cancel's boolean result.
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }

        /// <summary>
        /// Command to go back to the Excel General parameters
        /// </summary>
        public ICommand BackCommand
        {
            // Runs GoBack, which closes the window with IsCancelledToGoBack set so no prompt
            // appears.
            get { return _backCommand; }
            set { _backCommand = value; }
        }

        /// <summary>
        /// Command to test the Excel Optional parameters
        /// </summary>
        public ICommand TestCommand
        {
            // Runs TestConfiguration with the success report enabled. It does not close the
            // window.
            get { return _TestCommand; }
            set { _TestCommand = value; }
        }
        /// <summary>
        /// Each Select command opens the column selector for one selection. Init assigns it a
        /// delegate that calls SelectColumn with isDelete false.
        /// </summary>
        public ICommand SelectCustomIdentifierColumnCommand
        {
            get { return _selectCustomIdentifierColumnCommand; }
            set { _selectCustomIdentifierColumnCommand = value; }
        }
        public ICommand SelectConditionColumnCommand
        {
            get { return _selectConditionColumnCommand; }
            set { _selectConditionColumnCommand = value; }
        }
        public ICommand SelectVersionColumnCommand
        {
            get { return _selectVersionColumnCommand; }
            set { _selectVersionColumnCommand = value; }
        }
        public ICommand SelectChangeNumberFromBaselineColumnCommand
        {
            get { return _selectChangeNumberFromBaselineColumnCommand; }
            set { _selectChangeNumberFromBaselineColumnCommand = value; }
        }
        public ICommand SelectInTracesCounterColumnCommand
        {
            get { return _selectInTracesCounterColumnCommand; }
            set { _selectInTracesCounterColumnCommand = value; }
        }
        public ICommand SelectOutTracesCounterColumnCommand
        {
            get { return _selectOutTracesCounterColumnCommand; }
            set { _selectOutTracesCounterColumnCommand = value; }
        }
        public ICommand SelectHierarchyLevelColumnCommand
        {
            get { return _selectHierarchyLevelColumnCommand; }
            set { _selectHierarchyLevelColumnCommand = value; }
        }
        public ICommand SelectUrlColumnCommand
        {
            get { return _selectUrlColumnCommand; }
            set { _selectUrlColumnCommand = value; }
        }
        /// <summary>
        /// Each Delete command resets one selection to the placeholder by calling SelectColumn with
        /// isDelete true.
        /// </summary>
        public ICommand DeleteCustomIdentifierColumnCommand
        {
            get { return _deleteCustomIdentifierColumnCommand; }
            set { _deleteCustomIdentifierColumnCommand = value; }
        }
        public ICommand DeleteConditionColumnCommand
        {
            get { return _deleteConditionColumnCommand; }
            set { _deleteConditionColumnCommand = value; }
        }
        public ICommand DeleteVersionColumnCommand
        {
            get { return _deleteVersionColumnCommand; }
            set { _deleteVersionColumnCommand = value; }
        }

        /// <summary>
        /// Pairs with SelectChangeNumberFromBaselineColumnCommand. After a reset,
        /// SetConfiguration_Step3 saves an empty ChangeFromBaselineCounterColumn.
        /// </summary>
        public ICommand DeleteChangeNumberFromBaselineColumnCommand
        {
            get { return _deleteChangeNumberFromBaselineColumnCommand; }
            set { _deleteChangeNumberFromBaselineColumnCommand = value; }
        }
        public ICommand DeleteInTracesCounterColumnCommand
        {
            get { return _deleteInTracesCounterColumnCommand; }
            set { _deleteInTracesCounterColumnCommand = value; }
        }
        public ICommand DeleteOutTracesCounterColumnCommand
        {
            get { return _deleteOutTracesCounterColumnCommand; }
            set { _deleteOutTracesCounterColumnCommand = value; }
        }
        public ICommand DeleteHierarchyLevelColumnCommand
        {
            get { return _deleteHierarchyLevelColumnCommand; }
            set { _deleteHierarchyLevelColumnCommand = value; }
        }
        public ICommand DeleteUrlColumnCommand
        {
            get { return _deleteUrlColumnCommand; }
            set { _deleteUrlColumnCommand = value; }
        }
        #endregion Commands
    }
}
