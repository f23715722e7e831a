/*
 * Holds the bindable state for the semantic configuration grid: a header string, the observable
 * collection of chosen semantic items, and nine command slots. The grid user control fills those
 * slots in its Init with delegates that point at its own add, remove, search, selection, copy,
 * export and refresh methods. Each setter stores the value and then raises a property change under
 * the matching name constant, so XAML bindings pick up a collection or command even when it is
 * assigned after the view is built. The user control calls ReevaluateCommand from its grid
 * selection-changed handler, so buttons whose enabled state depends on the selection refresh.
 */
using Cake.Engine;
using System.Collections.ObjectModel;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace KnowledgeManager.PL.Semantics.SemanticSelection.SemanticConfigurationGrid
{
    /// <summary>
    /// Holds no behaviour beyond change notification. Every action behind a command lives in the
    /// user control that assigns it.
    /// </summary>
    public class SemanticConfigurationGridViewModel : ViewModelBase
    {
        #region Header

        /// <summary>
        /// Header property
        /// </summary>
        private string _Header;

        /// <summary>
        /// Header
        /// </summary>
        public string Header
        {
            get
            {
                return _Header;
            }
            set
            {
                _Header = value;
                // The name passed must equal the property name exactly, or bindings on Header will
                // not refresh. The constant keeps that string in one place.
                OnPropertyChanged(HeaderPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string HeaderPropertyName = "Header";

        #endregion

        #region ItemSource

        /// <summary>
        /// ItemSource property
        /// </summary>
        private ObservableCollection<SemanticItem> _ItemSource;

        /// <summary>
        /// ItemSource
        /// </summary>
        public ObservableCollection<SemanticItem> ItemSource
        {
            get
            {
                return _ItemSource;
            }
            set
            {
                // Replacing the whole collection, as the user control's Refresh does with a copy
                // of the current items, is reported here. Adding or removing items in place is
                // reported by the ObservableCollection itself, and the grid's selected list is
                // that same live collection.
                _ItemSource = value;
                OnPropertyChanged(ItemSourcePropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string ItemSourcePropertyName = "ItemSource";

        #endregion

        #region AddSemanticItemCommand

        /// <summary>
        /// AddSemanticItemCommand property
        /// </summary>
        private CommandBase _AddSemanticItemCommand;

        /// <summary>
        /// AddSemanticItemCommand
        /// </summary>
        public CommandBase AddSemanticItemCommand
        {
            get
            {
                return _AddSemanticItemCommand;
            }
            set
            {
                _AddSemanticItemCommand = value;
                // Assigned once in the user control's Init. Raising the change lets a button that
                // was bound while this was still null receive the real command.
                OnPropertyChanged(AddSemanticItemCommandPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string AddSemanticItemCommandPropertyName = "AddSemanticItemCommand";

        #endregion

        #region DeleteSemanticItemCommand

        /// <summary>
        /// DeleteSemanticItemCommand property
        /// </summary>
        private CommandBase _DeleteSemanticItemCommand;

        /// <summary>
        /// DeleteSemanticItemCommand
        /// </summary>
        public CommandBase DeleteSemanticItemCommand
        {
            get
            {
                return _DeleteSemanticItemCommand;
            }
            set
            {
                // The user control builds this command with a predicate that requires at least one
                // selected or current row. Its enabled state therefore only changes when
                // ReevaluateCommand raises CanExecuteChanged.
                _DeleteSemanticItemCommand = value;
                OnPropertyChanged(DeleteSemanticItemCommandPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string DeleteSemanticItemCommandPropertyName = "DeleteSemanticItemCommand";

        #endregion

        #region SearchOnSemanticItemClickCommand

        /// <summary>
        /// SearchOnSemanticItemClickCommand property
        /// </summary>
        private CommandBase _SearchOnSemanticItemClickCommand;

        /// <summary>
        /// SearchOnSemanticItemClickCommand
        /// </summary>
        public CommandBase SearchOnSemanticItemClickCommand
        {
            get
            {
                return _SearchOnSemanticItemClickCommand;
            }
            set
            {
                // Built in the user control's Init with only an execute action. Unlike Delete, it
                // carries no selection predicate.
                _SearchOnSemanticItemClickCommand = value;
                OnPropertyChanged(SearchOnSemanticItemClickCommandPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string SearchOnSemanticItemClickCommandPropertyName = "SearchOnSemanticItemClickCommand";

        #endregion

        #region SelectAllSemanticItemClickCommand

        /// <summary>
        /// SelectAllSemanticItemClickCommand property
        /// </summary>
        private CommandBase _SelectAllSemanticItemClickCommand;

        /// <summary>
        /// SelectAllSemanticItemClickCommand
        /// </summary>
        public CommandBase SelectAllSemanticItemClickCommand
        {
            get
            {
                return _SelectAllSemanticItemClickCommand;
            }
            set
            {
                // Built with only an execute action. The grid's SelectAll runs regardless of the
                // current selection.
                _SelectAllSemanticItemClickCommand = value;
                OnPropertyChanged(SelectAllSemanticItemClickCommandPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string SelectAllSemanticItemClickCommandPropertyName = "SelectAllSemanticItemClickCommand";

        #endregion

        #region SelectNoneSemanticItemClickCommand

        /// <summary>
        /// SelectNoneSemanticItemClickCommand property
        /// </summary>
        private CommandBase _SelectNoneSemanticItemClickCommand;

        /// <summary>
        /// SelectNoneSemanticItemClickCommand
        /// </summary>
        public CommandBase SelectNoneSemanticItemClickCommand
        {
            get
            {
                return _SelectNoneSemanticItemClickCommand;
            }
            set
            {
                // Carries the at-least-one-selected predicate. Its action clears the current item
                // as well as the selection, because the predicate also counts the current item.
                _SelectNoneSemanticItemClickCommand = value;
                OnPropertyChanged(SelectNoneSemanticItemClickCommandPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string SelectNoneSemanticItemClickCommandPropertyName = "SelectNoneSemanticItemClickCommand";

        #endregion

        #region InverseSelectionSemanticItemClickCommand

        /// <summary>
        /// InverseSelectionSemanticItemClickCommand property
        /// </summary>
        private CommandBase _InverseSelectionSemanticItemClickCommand;

        /// <summary>
        /// InverseSelectionSemanticItemClickCommand
        /// </summary>
        public CommandBase InverseSelectionSemanticItemClickCommand
        {
            get
            {
                return _InverseSelectionSemanticItemClickCommand;
            }
            set
            {
                // Carries the same predicate. Its action records the selected row handles, selects
                // everything, clears the current item, and then unselects the recorded handles.
                // For example, with rows 0 to 3 and row 1 selected, rows 0, 2 and 3 end up
                // selected.
                _InverseSelectionSemanticItemClickCommand = value;
                OnPropertyChanged(InverseSelectionSemanticItemClickCommandPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string InverseSelectionSemanticItemClickCommandPropertyName = "InverseSelectionSemanticItemClickCommand";

        #endregion

        #region CopySemanticItemClickCommand

        /// <summary>
        /// CopySemanticItemClickCommand property
        /// </summary>
        private CommandBase _CopySemanticItemClickCommand;

        /// <summary>
        /// CopySemanticItemClickCommand
        /// </summary>
        public CommandBase CopySemanticItemClickCommand
        {
            get
            {
                return _CopySemanticItemClickCommand;
            }
            set
            {
                // Carries the selection predicate. Its action copies the grid's selected rows to
                // the clipboard.
                _CopySemanticItemClickCommand = value;
                OnPropertyChanged(CopySemanticItemClickCommandPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string CopySemanticItemClickCommandPropertyName = "CopySemanticItemClickCommand";

        #endregion

        #region ExportExcelSemanticItemClickCommand

        /// <summary>
        /// ExportExcelSemanticItemClickCommand property
        /// </summary>
        private CommandBase _ExportExcelSemanticItemClickCommand;

        /// <summary>
        /// ExportExcelSemanticItemClickCommand
        /// </summary>
        public CommandBase ExportExcelSemanticItemClickCommand
        {
            get
            {
                return _ExportExcelSemanticItemClickCommand;
            }
            set
            {
                // Carries the selection predicate. Its action calls the grid's ExportXLS with a
                // null argument.
                _ExportExcelSemanticItemClickCommand = value;
                OnPropertyChanged(ExportExcelSemanticItemClickCommandPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string ExportExcelSemanticItemClickCommandPropertyName = "ExportExcelSemanticItemClickCommand";

        #endregion

        #region RefreshSemanticItemClickCommand

        /// <summary>
        /// RefreshSemanticItemClickCommand property
        /// </summary>
        private CommandBase _RefreshSemanticItemClickCommand;

        /// <summary>
        /// RefreshSemanticItemClickCommand
        /// </summary>
        public CommandBase RefreshSemanticItemClickCommand
        {
            get
            {
                return _RefreshSemanticItemClickCommand;
            }
            set
            {
                // Built with only an execute action. Its action rebuilds ItemSource from a list
                // copy, which raises the ItemSource change above.
                _RefreshSemanticItemClickCommand = value;
                OnPropertyChanged(RefreshSemanticItemClickCommandPropertyName);
            }
        }

        /// <summary>
        /// Property name for binding
        /// </summary>
        private const string RefreshSemanticItemClickCommandPropertyName = "RefreshSemanticItemClickCommand";

        #endregion

        #region Function

        /// <summary>
        /// Reevaluate all registered command
        /// </summary>
        public void ReevaluateCommand()
        {
            // Refresh command rules
            AddSemanticItemCommand?.RaiseCanExecuteChanged();
            // Delete, SelectNone and InverseSelection below carry the selection predicate, so
            // raising CanExecuteChanged makes bound buttons ask it again. For example, after the
            // last selected row is unselected, the predicate counts zero items and returns false,
            // and those buttons disable.
            DeleteSemanticItemCommand?.RaiseCanExecuteChanged();

            SelectNoneSemanticItemClickCommand?.RaiseCanExecuteChanged();
            InverseSelectionSemanticItemClickCommand?.RaiseCanExecuteChanged();

            // The null-conditional calls make this harmless when the grid raises a selection
            // change before Init has assigned the commands.
            RefreshSemanticItemClickCommand?.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
