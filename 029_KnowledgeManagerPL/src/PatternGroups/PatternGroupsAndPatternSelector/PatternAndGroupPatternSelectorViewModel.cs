/*
 * View model behind the selector control. It holds the grid rows, the default groups with their
 * title, and the command slots that the control fills in. Every setter raises a change
 * notification under a constant name, so bindings follow reassignment. Validation of Elements is
 * handed to an optional function supplied by the control.
 */
using System.Windows;
using Cake.Engine;
using System.Collections.Generic;
using Privara.Windows.MVVM.ViewModels;
using Privara.Windows.MVVM.Commands;
using Cake.Utilities;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace KnowledgeManager.PL.PatternGroups.PatternGroupsAndPatternSelector
{
    internal class PatternAndGroupPatternSelectorViewModel : ValidatableViewModelBase
    {
        #region fields
        private HashSet<Pattern_Group> _DefaultPatternGroups;
        /// <summary>
        /// These constants must match the property names exactly, or bound views will not refresh.
        /// </summary>
        private const string DefaultPatternGroupsPropertyName = "DefaultPatternGroups";
        private string _DefaultPatternGroupTitle;
        private const string DefaultPatternGroupTitlePropertyName = "DefaultPatternGroupTitle";
        /// <summary>
        /// Has no backing field because the property is computed; its notification is raised from
        /// the DefaultPatternGroups setter.
        /// </summary>
        private const string AddDefaultPatternGroupsPropertyName = "AddDefaultPatternGroups";
        private ObservableCollection<Element> _elements;
        private const string ElementsPropertyName = "Elements";

        /// <summary>
        /// When null, OnValidateField returns an empty string for Elements.
        /// </summary>
        public System.Func<List<Element>, string> ValidateElements;
        #endregion
        #region properties
        /// <summary>
        /// Also notifies the title and the computed flag, since AddDefaultPatternGroups reads both
        /// values.
        /// </summary>
        public HashSet<Pattern_Group> DefaultPatternGroups
        {
            get { return _DefaultPatternGroups; }
            internal set
            {
                _DefaultPatternGroups = value;
                OnPropertyChanged(DefaultPatternGroupsPropertyName);
                OnPropertyChanged(DefaultPatternGroupTitlePropertyName);
                OnPropertyChanged(AddDefaultPatternGroupsPropertyName);
            }
        }
        public string DefaultPatternGroupTitle
        {
            get { return _DefaultPatternGroupTitle; }
            internal set
            {
                _DefaultPatternGroupTitle = value;
                OnPropertyChanged(DefaultPatternGroupTitlePropertyName);
            }
        }

        /// <summary>
        /// Example: two default groups with a whitespace title gives false. A null or empty set
        /// makes the null-conditional comparison false.
        /// </summary>
        public bool AddDefaultPatternGroups
        {
            get
            {
                return DefaultPatternGroups?.Count > 0 && !string.IsNullOrWhiteSpace(DefaultPatternGroupTitle);
            }
        }

        /// <summary>
        /// Notifies only when the whole collection is replaced; adds and removes are reported by
        /// the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<Element> Elements
        {
            get
            {
                return _elements;
            }
            set
            {
                _elements = value;

                OnPropertyChanged(ElementsPropertyName);
            }
        }
        #endregion
        #region Constructors and initializers
        public PatternAndGroupPatternSelectorViewModel()
            :base()
        {

        }

        #endregion
        #region Command related 
        /// <summary>
        /// The null-conditional calls skip any command that has not been assigned.
        /// </summary>
        internal void ReEvaluateCommands()
        {
            DeleteCommand?.RaiseCanExecuteChanged();

            AcceptCommand?.RaiseCanExecuteChanged();
        }
    
        #endregion
        #region Validations management 
        /// <summary>
        /// Handles only the "Elements" field name, using a case-sensitive comparison. The rows are
        /// copied into a List before the call, so the validator works on a snapshot. Every other
        /// field, or a missing validator, gives an empty string.
        /// </summary>
        protected override string OnValidateField(string fieldName)
        {
            string result = string.Empty;

            if (string.Compare(ElementsPropertyName, fieldName) == 0)
            {
                if (ValidateElements != null)
                {
                    List<Element> elements = new List<Element>(this.Elements);

                    result = this.ValidateElements(elements);
                }
            }

            return result;
        }

        #endregion

        #region Commands
        #region AddPatternGroupCommand
        /// <summary>
        /// Each command slot below follows the same pattern: the setter stores the command and
        /// raises a notification, so a binding made before InitCommands picks up the command once
        /// it is assigned.
        /// </summary>
        private CommandBase _AddPatternGroupCommand = null;
        private const string AddPatternGroupCommandPropertyName = "AddPatternGroupCommand";
        public CommandBase AddPatternGroupCommand
        {
            get { return _AddPatternGroupCommand; }
            set
            {
                _AddPatternGroupCommand = value;
                OnPropertyChanged(AddPatternGroupCommandPropertyName);
            }
        }
        #endregion
        #region Command AddAuthoringPatternGroupCommand
        private CommandBase _AddAuthoringPatternGroupCommand = null;
        private const string AddAuthoringPatternGroupCommandPropertyName = "AddAuthoringPatternGroupCommand";
        public CommandBase AddAuthoringPatternGroupCommand
        {
            get { return _AddAuthoringPatternGroupCommand; }
            set
            {
                _AddAuthoringPatternGroupCommand = value;
                OnPropertyChanged(AddAuthoringPatternGroupCommandPropertyName);
            }
        }
        #endregion
        #region AddPatternCommand
        private CommandBase _AddPatternCommand = null;
        private const string AddPatternCommandPropertyName = "AddPatternCommand";
        public CommandBase AddPatternCommand
        {
            get { return _AddPatternCommand; }
            set
            {
                _AddPatternCommand = value;
                OnPropertyChanged(AddPatternCommandPropertyName);
            }
        }
        #endregion
        #region DeleteCommand
        private CommandBase _DeleteCommand = null;
        private const string DeleteCommandPropertyName = "DeleteCommand";
        public CommandBase DeleteCommand
        {
            get { return _DeleteCommand; }
            set
            {
                _DeleteCommand = value;
                OnPropertyChanged(DeleteCommandPropertyName);
            }
        }
        #endregion
        #region SelectionChangedCommand
        private CommandBase _SelectionChangedCommand = null;
        private const string SelectionChangedCommandPropertyName = "SelectionChangedCommand";
        public CommandBase SelectionChangedCommand
        {
            get { return _SelectionChangedCommand; }
            set
            {
                _SelectionChangedCommand = value;
                OnPropertyChanged(SelectionChangedCommandPropertyName);
            }
        }
        #endregion
        #region ExportToExcelCommand
        private CommandBase _ExportToExcelCommand = null;
        private const string ExportToExcelCommandPropertyName = "ExportToExcelCommand";
        public CommandBase ExportToExcelCommand
        {
            get { return _ExportToExcelCommand; }
            set
            {
                _ExportToExcelCommand = value;
                OnPropertyChanged(ExportToExcelCommandPropertyName);
            }
        }
        #endregion
        #region RefreshCommand
        private CommandBase _RefreshCommand = null;
        private const string RefreshCommandPropertyName = "RefreshCommand";
        public CommandBase RefreshCommand
        {
            get { return _RefreshCommand; }
            set
            {
                _RefreshCommand = value;
                OnPropertyChanged(RefreshCommandPropertyName);
            }
        }
        #endregion
        #region AcceptCommand
        /// <summary>
        /// ReEvaluateCommands refreshes this command's can-execute alongside DeleteCommand.
        /// </summary>
        private CommandBase _AcceptCommand = null;
        private const string AcceptCommandPropertyName = "AcceptCommand";
        public CommandBase AcceptCommand
        {
            get { return _AcceptCommand; }
            set
            {
                _AcceptCommand = value;
                OnPropertyChanged(AcceptCommandPropertyName);
            }
        }
        #endregion

        #region CancelCommand
        private CommandBase _CancelCommand = null;
        private const string CancelCommandPropertyName = "CancelCommand";
        public CommandBase CancelCommand
        {
            get { return _CancelCommand; }
            set
            {
                _CancelCommand = value;
                OnPropertyChanged(CancelCommandPropertyName);
            }
        }
        #endregion
        #endregion
    }
    

}
