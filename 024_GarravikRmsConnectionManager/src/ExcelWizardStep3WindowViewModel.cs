/*
 * Defines the page's view model on ViewModelBase. It holds eight selection strings, sixteen
 * per-column select and delete commands, four button commands, and the list of workbook column
 * names offered to the user. Every setter stores the value and then calls OnPropertyChanged with a
 * name held in a matching constant, so renaming a property means changing its constant's text too.
 * ColumnsView is the exception: it takes its notification name from an instance field that the
 * constructor fills. The window fills all of these in Init and reads the selections back when
 * testing or accepting.
 */
namespace Garravik.RmsConnectionManager {
    using System;
    using System.Collections.Generic;
    using Privara.Windows.MVVM.Commands;
    using Privara.Windows.MVVM.ViewModels;

    /// <summary>
    /// The command properties are typed CommandBase and receive DelegateCommand&lt;Object&gt;
    /// instances from the window's Init.
    /// </summary>
    public class ExcelWizardStep3WindowViewModel : ViewModelBase {

        /// <summary>
        /// Each selection has a backing field and a constant holding the exact property name passed
        /// to OnPropertyChanged. If the two differ, bindings keep showing the old value.
        /// </summary>
        private string _customIdentifier;
        private const string CustomIdentifierPropertyName = "CustomIdentifier";
        
        /// <summary>
        /// Command fields for the custom identifier. Select opens the column picker, and Delete
        /// resets the value to the placeholder.
        /// </summary>
        private CommandBase _selectCustomIdentifierColumnCommand;
        private const string SelectCustomIdentifierColumnCommandPropertyName = "SelectCustomIdentifierColumnCommand";

        private CommandBase _deleteCustomIdentifierColumnCommand;
        private const string DeleteCustomIdentifierColumnCommandPropertyName = "DeleteCustomIdentifierColumnCommand";

		
		
		
		/// <summary>
		/// Condition becomes the tester's filter column. It is the only selection the window never
		/// guesses.
		/// </summary>
		private string _Condition;
        private const string ConditionPropertyName = "Condition";
        
        private CommandBase _selectConditionColumnCommand;
        private const string SelectConditionColumnCommandPropertyName = "SelectConditionColumnCommand";

        private CommandBase _deleteConditionColumnCommand;
        private const string DeleteConditionColumnCommandPropertyName = "DeleteConditionColumnCommand";

		
		
		
		/// <summary>
		/// Init fills Version from the tester's VersionCounterColumn, or guesses it from "Versions"
		/// and then "Version Counter".
		/// </summary>
		private string _Version;
        private const string VersionPropertyName = "Version";
        
        private CommandBase _selectVersionColumnCommand;
        private const string SelectVersionColumnCommandPropertyName = "SelectVersionColumnCommand";

        private CommandBase _deleteVersionColumnCommand;
        private const string DeleteVersionColumnCommandPropertyName = "DeleteVersionColumnCommand";

		
		
		
		/// <summary>
		/// The change-from-baseline counter, saved to the tester's ChangeFromBaselineCounterColumn.
		/// </summary>
		private string _ChangeNumberFromBaseline;
        private const string ChangeNumberFromBaselinePropertyName = "ChangeNumberFromBaseline";
        
        private CommandBase _selectChangeNumberFromBaselineColumnCommand;
        private const string SelectChangeNumberFromBaselineColumnCommandPropertyName = "SelectChangeNumberFromBaselineColumnCommand";

        private CommandBase _deleteChangeNumberFromBaselineColumnCommand;
        private const string DeleteChangeNumberFromBaselineColumnCommandPropertyName = "DeleteChangeNumberFromBaselineColumnCommand";

		
		
		
		/// <summary>
		/// The in- and out-trace counter selections each have four candidate header spellings in
		/// the window.
		/// </summary>
		private string _InTracesCounter;
        private const string InTracesCounterPropertyName = "InTracesCounter";
        
        private CommandBase _selectInTracesCounterColumnCommand;
        private const string SelectInTracesCounterColumnCommandPropertyName = "SelectInTracesCounterColumnCommand";

        private CommandBase _deleteInTracesCounterColumnCommand;
        private const string DeleteInTracesCounterColumnCommandPropertyName = "DeleteInTracesCounterColumnCommand";

		
		
		
		private string _OutTracesCounter;
        private const string OutTracesCounterPropertyName = "OutTracesCounter";
        
        private CommandBase _selectOutTracesCounterColumnCommand;
        private const string SelectOutTracesCounterColumnCommandPropertyName = "SelectOutTracesCounterColumnCommand";

        private CommandBase _deleteOutTracesCounterColumnCommand;
        private const string DeleteOutTracesCounterColumnCommandPropertyName = "DeleteOutTracesCounterColumnCommand";

		
		
		
		/// <summary>
		/// The hierarchy level, guessed from HierarchyLevel, HierarchyLevels or Level, in that
		/// order.
		/// </summary>
		private string _hierarchyLevel;
        private const string HierarchyLevelPropertyName = "HierarchyLevel";
        
        private CommandBase _selectHierarchyLevelColumnCommand;
        private const string SelectHierarchyLevelColumnCommandPropertyName = "SelectHierarchyLevelColumnCommand";

        private CommandBase _deleteHierarchyLevelColumnCommand;
        private const string DeleteHierarchyLevelColumnCommandPropertyName = "DeleteHierarchyLevelColumnCommand";

		
		
		
		/// <summary>
		/// The URL column, guessed from Url before Uri.
		/// </summary>
		private string _url;
        private const string UrlPropertyName = "Url";
        
        private CommandBase _selectUrlColumnCommand;
        private const string SelectUrlColumnCommandPropertyName = "SelectUrlColumnCommand";

        private CommandBase _deleteUrlColumnCommand;
        private const string DeleteUrlColumnCommandPropertyName = "DeleteUrlColumnCommand";

		
        /// <summary>
        /// Holds the notification name for ColumnsView. Unlike the others it is not a constant, and
        /// it is assigned only in the constructor.
        /// </summary>
        private string _ColumnsViewPropertyName;
        /// <summary>
        /// The column names offered by the pickers. Init sets it either to a list built from the
        /// tester's columns or to an empty list.
        /// </summary>
        private IEnumerable<string> _columnsView;

        /// <summary>
        /// Button commands: Cancel prompts, OK tests and then accepts, Test shows the report, and
        /// Back closes toward the previous panel.
        /// </summary>
        private CommandBase _cancelCommand;
        private const string CancelCommandPropertyName = "CancelCommand";
        
        private CommandBase _okCommand;
        private const string OKCommandPropertyName = "OKCommand";
        
        private CommandBase _testCommand;
        private const string TestCommandPropertyName = "TestCommand";
        
        private CommandBase _backCommand;
        private const string BackCommandPropertyName = "BackCommand";
       
        /// <summary>
        /// Sets the ColumnsView notification name before any property can be assigned.
        /// </summary>
        public ExcelWizardStep3WindowViewModel() {
  	      _ColumnsViewPropertyName = "ColumnsView";
        }
        
        /// <summary>
        /// Stores the value, then notifies, so listeners read the new value when the event arrives.
        /// </summary>
        public string CustomIdentifier {
            get { return _customIdentifier; }
            set {
                _customIdentifier = value;
                OnPropertyChanged(CustomIdentifierPropertyName);
            }
        }
    
        /// <summary>
        /// Replacing a command also notifies, so a bound button picks up a command assigned after
        /// the binding was made.
        /// </summary>
        public CommandBase SelectCustomIdentifierColumnCommand {
            get { return _selectCustomIdentifierColumnCommand; }
            set {
                _selectCustomIdentifierColumnCommand = value;
                OnPropertyChanged(SelectCustomIdentifierColumnCommandPropertyName);
            }
        }

        public CommandBase DeleteCustomIdentifierColumnCommand {
            get { return _deleteCustomIdentifierColumnCommand; }
            set {
                _deleteCustomIdentifierColumnCommand = value;
                OnPropertyChanged(DeleteCustomIdentifierColumnCommandPropertyName);
            }
        }
		
		
		
		
        /// <summary>
        /// Written back by the window after a pick or a reset. Each write raises the change event,
        /// even when the value is unchanged.
        /// </summary>
        public string Condition {
            get { return _Condition; }
            set {
                _Condition = value;
                OnPropertyChanged(ConditionPropertyName);
            }
        }
    
        public CommandBase SelectConditionColumnCommand {
            get { return _selectConditionColumnCommand; }
            set {
                _selectConditionColumnCommand = value;
                OnPropertyChanged(SelectConditionColumnCommandPropertyName);
            }
        }

        public CommandBase DeleteConditionColumnCommand {
            get { return _deleteConditionColumnCommand; }
            set {
                _deleteConditionColumnCommand = value;
                OnPropertyChanged(DeleteConditionColumnCommandPropertyName);
            }
        }
		
		
		
		
        /// <summary>
        /// Holds the placeholder text until a guess, the tester or the user supplies a column name.
        /// </summary>
        public string Version {
            get { return _Version; }
            set {
                _Version = value;
                OnPropertyChanged(VersionPropertyName);
            }
        }
    
        public CommandBase SelectVersionColumnCommand {
            get { return _selectVersionColumnCommand; }
            set {
                _selectVersionColumnCommand = value;
                OnPropertyChanged(SelectVersionColumnCommandPropertyName);
            }
        }

        public CommandBase DeleteVersionColumnCommand {
            get { return _deleteVersionColumnCommand; }
            set {
                _deleteVersionColumnCommand = value;
                OnPropertyChanged(DeleteVersionColumnCommandPropertyName);
            }
        }
		
		
		
		
        /// <summary>
        /// Same store-then-notify setter. The value is copied into the tester only when OK or Test
        /// runs.
        /// </summary>
        public string ChangeNumberFromBaseline {
            get { return _ChangeNumberFromBaseline; }
            set {
                _ChangeNumberFromBaseline = value;
                OnPropertyChanged(ChangeNumberFromBaselinePropertyName);
            }
        }
    
        public CommandBase SelectChangeNumberFromBaselineColumnCommand {
            get { return _selectChangeNumberFromBaselineColumnCommand; }
            set {
                _selectChangeNumberFromBaselineColumnCommand = value;
                OnPropertyChanged(SelectChangeNumberFromBaselineColumnCommandPropertyName);
            }
        }

        public CommandBase DeleteChangeNumberFromBaselineColumnCommand {
            get { return _deleteChangeNumberFromBaselineColumnCommand; }
            set {
                _deleteChangeNumberFromBaselineColumnCommand = value;
                OnPropertyChanged(DeleteChangeNumberFromBaselineColumnCommandPropertyName);
            }
        }
		
		
		
		
        /// <summary>
        /// Receives the tester's InTracesCounterColumn or a guessed header such as "In-Traces
        /// Counter".
        /// </summary>
        public string InTracesCounter {
            get { return _InTracesCounter; }
            set {
                _InTracesCounter = value;
                OnPropertyChanged(InTracesCounterPropertyName);
            }
        }
    
        public CommandBase SelectInTracesCounterColumnCommand {
            get { return _selectInTracesCounterColumnCommand; }
            set {
                _selectInTracesCounterColumnCommand = value;
                OnPropertyChanged(SelectInTracesCounterColumnCommandPropertyName);
            }
        }

        public CommandBase DeleteInTracesCounterColumnCommand {
            get { return _deleteInTracesCounterColumnCommand; }
            set {
                _deleteInTracesCounterColumnCommand = value;
                OnPropertyChanged(DeleteInTracesCounterColumnCommandPropertyName);
            }
        }
		
		
		
		
        /// <summary>
        /// Receives the tester's OutTracesCounterColumn or a guessed header such as "OutTraces".
        /// </summary>
        public string OutTracesCounter {
            get { return _OutTracesCounter; }
            set {
                _OutTracesCounter = value;
                OnPropertyChanged(OutTracesCounterPropertyName);
            }
        }
    
        public CommandBase SelectOutTracesCounterColumnCommand {
            get { return _selectOutTracesCounterColumnCommand; }
            set {
                _selectOutTracesCounterColumnCommand = value;
                OnPropertyChanged(SelectOutTracesCounterColumnCommandPropertyName);
            }
        }

        public CommandBase DeleteOutTracesCounterColumnCommand {
            get { return _deleteOutTracesCounterColumnCommand; }
            set {
                _deleteOutTracesCounterColumnCommand = value;
                OnPropertyChanged(DeleteOutTracesCounterColumnCommandPropertyName);
            }
        }
		
		
		
		
        /// <summary>
        /// The value is the candidate's spelling when guessed, even if the sheet's header differs
        /// in case.
        /// </summary>
        public string HierarchyLevel {
            get { return _hierarchyLevel; }
            set {
                _hierarchyLevel = value;
                OnPropertyChanged(HierarchyLevelPropertyName);
            }
        }
    
        public CommandBase SelectHierarchyLevelColumnCommand {
            get { return _selectHierarchyLevelColumnCommand; }
            set {
                _selectHierarchyLevelColumnCommand = value;
                OnPropertyChanged(SelectHierarchyLevelColumnCommandPropertyName);
            }
        }

        public CommandBase DeleteHierarchyLevelColumnCommand {
            get { return _deleteHierarchyLevelColumnCommand; }
            set {
                _deleteHierarchyLevelColumnCommand = value;
                OnPropertyChanged(DeleteHierarchyLevelColumnCommandPropertyName);
            }
        }
		
		
		
		
        /// <summary>
        /// A reset stores the placeholder, which the window saves as an empty UrlColumn.
        /// </summary>
        public string Url {
            get { return _url; }
            set {
                _url = value;
                OnPropertyChanged(UrlPropertyName);
            }
        }
    
        public CommandBase SelectUrlColumnCommand {
            get { return _selectUrlColumnCommand; }
            set {
                _selectUrlColumnCommand = value;
                OnPropertyChanged(SelectUrlColumnCommandPropertyName);
            }
        }

        public CommandBase DeleteUrlColumnCommand {
            get { return _deleteUrlColumnCommand; }
            set {
                _deleteUrlColumnCommand = value;
                OnPropertyChanged(DeleteUrlColumnCommandPropertyName);
            }
        }
		
		
		
		
        /// <summary>
        /// Read-only. The ColumnsView setter passes this value to OnPropertyChanged.
        /// </summary>
        public string ColumnsViewPropertyName {
            get { return _ColumnsViewPropertyName; }
        }

        /// <summary>
        /// Assigning a new list notifies listeners. Changes inside an existing list do not, because
        /// only the reference is tracked here.
        /// </summary>
        public IEnumerable<string> ColumnsView {
            get { return _columnsView; }
            set {
                _columnsView = value;
                OnPropertyChanged(ColumnsViewPropertyName);
            }
        }

        /// <summary>
        /// Assigned once in Init to a delegate that calls the window's Cancel prompt.
        /// </summary>
        public CommandBase CancelCommand {
            get { return _cancelCommand; }
            set {
                _cancelCommand = value;
                OnPropertyChanged(CancelCommandPropertyName);
            }
        }
        
        /// <summary>
        /// Assigned once in Init to a delegate that calls GoNext, which tests and then closes the
        /// dialog on success.
        /// </summary>
        public CommandBase OKCommand {
            get { return _okCommand; }
            set {
                _okCommand = value;
                OnPropertyChanged(OKCommandPropertyName);
            }
        }
        
        /// <summary>
        /// Assigned once in Init to a delegate that runs the test and always shows its report.
        /// </summary>
        public CommandBase TestCommand {
            get { return _testCommand; }
            set {
                _testCommand = value;
                OnPropertyChanged(TestCommandPropertyName);
            }
        }
        
        /// <summary>
        /// Assigned once in Init to a delegate that calls GoBack, which closes the window without
        /// the cancel prompt.
        /// </summary>
        public CommandBase BackCommand {
            get { return _backCommand; }
            set {
                _backCommand = value;
                OnPropertyChanged(BackCommandPropertyName);
            }
        }
        
    }
}
