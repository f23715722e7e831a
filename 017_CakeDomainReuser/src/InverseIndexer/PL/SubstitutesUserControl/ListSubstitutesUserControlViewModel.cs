/*
 * Holds the bindable state of a list control that shows substitutes in a DevExpress grid. This
 * state is the substitutes shown, the ones the user selected, the grid's multi-select mode, a
 * select-all switch and seven command slots. Every setter stores its value and raises a change
 * notification under a constant name; the owner supplies the commands and collections, and this
 * class never runs or fills them. AreElements and AreElementsSelected are derived from the two
 * collections on each read. They are announced only when a collection is reassigned or
 * UpdateOnPropertyChanged is called.
 */
using Cake.Engine;
using Cake.Utilities;
using DevExpress.Xpf.Grid;
using System.Collections.ObjectModel;
using System.Windows;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.InverseIndexer.PL.SubstitutesUserControl
{
    /// <summary>
    /// <see cref="Cake.Engine.Substitute"/>
    /// </summary>
    public class ListSubstitutesUserControlViewModel :ViewModelBase
    {

        #region Constructor

        /// <summary>
        /// Leaves every field at its default: collections and commands null, EnableSelectAll false
        /// and SelectionMode at the enum's default value.
        /// </summary>
        public ListSubstitutesUserControlViewModel()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Both collections start null; AreElements and AreElementsSelected treat null and empty
        /// alike and read false for either.
        /// </summary>
        private ObservableCollection<Substitute> _SelectedSubstitutes;
        private ObservableCollection<Substitute> _CurrentSubstitutes;
        private MultiSelectMode _SelectionMode;
        private bool _EnableSelectAll;

        /// <summary>
        /// Command slots filled by the owner; each setter only stores and announces its command.
        /// </summary>
        private CommandBase _SearchCommand;
        private CommandBase _SelectAllCommand;
        private CommandBase _SelectNoneCommand;
        private CommandBase _InverseSelectionCommand;
        private CommandBase _ExportToExcelCommand;
        private CommandBase _CopyToClipboardCommand;
        private CommandBase _RefreshCommand;

        #endregion

        #region Property Names

        /// <summary>
        /// Names passed to OnPropertyChanged; each must match its property's name exactly or bound
        /// controls will not refresh.
        /// </summary>
        private const string SelectedSubstitutesPropertyName = "SelectedSubstitutes";
        private const string CurrentSubstitutesPropertyName = "CurrentSubstitutes";
        private const string SelectionModePropertyName = "SelectionMode";
        private const string EnableSelectAllPropertyName = "EnableSelectAll";
        private const string AreElementsPropertyName = "AreElements";
        private const string AreElementsSelectedPropertyName = "AreElementsSelected";

        private const string SearchCommandPropertyName = "SearchCommand";
        private const string SelectAllCommandPropertyName = "SelectAllCommand";
        private const string SelectNoneCommandPropertyName = "SelectNoneCommand";
        private const string InverseSelectionCommandPropertyName = "InverseSelectionCommand";
        private const string CopyToClipboardCommandPropertyName = "CopyToClipboardCommand";
        private const string ExportToExcelCommandPropertyName = "ExportToExcelCommand";
        private const string RefreshCommandPropertyName = "RefreshCommand";
        #endregion

        #region Properties

        

        public ObservableCollection<Substitute> CurrentSubstitutes
        {
            get
            {
                return _CurrentSubstitutes;
            }
            set
            {
                // AreElements is computed from this collection, so it is announced too; when the
                // whole collection is swapped, controls bound to AreElements stay in step.
                _CurrentSubstitutes = value;
                OnPropertyChanged(CurrentSubstitutesPropertyName);
                OnPropertyChanged(AreElementsPropertyName);
            }
        }

        public ObservableCollection<Substitute> SelectedSubstitutes
        {
            get
            {
                return _SelectedSubstitutes;
            }
            set
            {
                // AreElementsSelected is announced for the same reason; adding to or removing from
                // the same collection in place does not come through here.
                _SelectedSubstitutes = value;
                OnPropertyChanged(SelectedSubstitutesPropertyName);
                OnPropertyChanged(AreElementsSelectedPropertyName);
            }
        }

        /// <summary>
        /// The way to select multiple elements in the DataGrid.
        /// </summary>
        public MultiSelectMode SelectionMode
        {
            get
            {
                return _SelectionMode;
            }
            set
            {
                // Nothing in this class reacts to a change of mode; only the grid binding reads
                // it.
                _SelectionMode = value;
                OnPropertyChanged(SelectionModePropertyName);
            }
        }

        /// <summary>
        /// If is True the implementer informes that there are Substitutes.
        /// </summary>
        public bool AreElements { get { return CurrentSubstitutes != null && CurrentSubstitutes.Count > 0; } }

        /// <summary>
        /// If is True the implementer informes that there are Substitutes selected by user.
        /// </summary>
        public bool AreElementsSelected { get { return SelectedSubstitutes != null && SelectedSubstitutes.Count > 0; } }

        /// <summary>
        /// If is True, the user can select more than 1 element
        /// </summary>
        public bool EnableSelectAll
        {
            get
            {
                return _EnableSelectAll;
            }
            set
            {
                _EnableSelectAll = value;
                OnPropertyChanged(EnableSelectAllPropertyName);
            }
        }
        #endregion

        #region Commands Properties 
        /// <summary>
        /// Updates Everything all Properties and Commands.
        /// </summary>
        public void UpdateOnPropertyChanged()
        {
            // Re-announces the two derived flags plus EnableSelectAll. Call it after changing
            // CurrentSubstitutes or SelectedSubstitutes in place, since such edits raise no
            // notification from this class. Example: after adding three items to an empty
            // CurrentSubstitutes, bound controls still read AreElements as false until this runs.
            OnPropertyChanged(AreElementsPropertyName);
            OnPropertyChanged(AreElementsSelectedPropertyName);
            OnPropertyChanged(EnableSelectAllPropertyName);
        }

        /// <summary>
        /// Every command property follows the same pattern: replacing the command raises its
        /// notification, so the bound control picks up the new instance.
        /// </summary>
        public CommandBase SearchCommand
        {
            get
            {
                return _SearchCommand;
            }
            set
            {
                _SearchCommand = value;
                OnPropertyChanged(SearchCommandPropertyName);
            }
        }

        public CommandBase SelectAllCommand
        {
            get
            {
                return _SelectAllCommand;
            }
            set
            {
                _SelectAllCommand = value;
                OnPropertyChanged(SelectAllCommandPropertyName);
            }
        }

        public CommandBase SelectNoneCommand
        {
            get
            {
                return _SelectNoneCommand;
            }
            set
            {
                _SelectNoneCommand = value;
                OnPropertyChanged(SelectNoneCommandPropertyName);
            }
        }

        public CommandBase InverseSelectionCommand
        {
            get
            {
                return _InverseSelectionCommand;
            }
            set
            {
                _InverseSelectionCommand = value;
                OnPropertyChanged(InverseSelectionCommandPropertyName);
            }
        }

        public CommandBase CopyToClipboardCommand
        {
            get
            {
                return _CopyToClipboardCommand;
            }
            set
            {
                _CopyToClipboardCommand = value;
                OnPropertyChanged(CopyToClipboardCommandPropertyName);
            }
        }

        public CommandBase ExportToExcelCommand
        {
            get
            {
                return _ExportToExcelCommand;
            }
            set
            {
                _ExportToExcelCommand = value;
                OnPropertyChanged(ExportToExcelCommandPropertyName);
            }
        }

        public CommandBase RefreshCommand
        {
            get
            {
                return _RefreshCommand;
            }
            set
            {
                _RefreshCommand = value;
                OnPropertyChanged(RefreshCommandPropertyName);
            }
        }

        #endregion

    }
}
