/*
 * Holds the state the preview control binds to: the change rows, the rows reported as selected,
 * and four commands. Each setter stores the value and raises a property-changed notification whose
 * string must match the property name. ChangesPreviewUserControl assigns all of these in its Init.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Cake.Utilities;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace KnowledgeManager.PL.Acc
{
    internal class ChangesPreviewViewModel : ViewModelBase
    {
        /// <summary>
        /// Being an ObservableCollection, it raises collection-changed events as rows are added.
        /// Rows appended after the property was set still reach the grid.
        /// </summary>
        private ObservableCollection<ChangeForPreview> _changes;
        /// <summary>
        /// A plain List raises no notification when items are added or removed. Only replacing the
        /// whole list through SelectedRows notifies.
        /// </summary>
        private List<ChangeForPreview> _selectedRows;

        #region Commands
        private CommandBase _selectAllCommand;
        private CommandBase _selectNoneCommand;
        private CommandBase _markSelectedCommand;
        private CommandBase _unmarkSelectedCommand;
        #endregion

        #region Properties
        public ObservableCollection<ChangeForPreview> Changes
        {
            get
            {
                return _changes;
            }
            set
            {
                _changes = value;
                OnPropertyChanged("Changes");
            }
        }

        public List<ChangeForPreview> SelectedRows
        {
            get
            {
                return _selectedRows;
            }
            set
            {
                _selectedRows = value;
                OnPropertyChanged("SelectedRows");
            }
        }

        /// <summary>
        /// Settable so the owning control can wire each command to its own methods. Nothing in this
        /// class creates them, so they are null until assigned.
        /// </summary>
        public CommandBase SelectAllCommand
        {
            get
            {
                return _selectAllCommand;
            }
            set
            {
                _selectAllCommand = value;
                OnPropertyChanged("SelectAllCommand");
            }
        }

        public CommandBase SelectNoneCommand
        {
            get
            {
                return _selectNoneCommand;
            }
            set
            {
                _selectNoneCommand = value;
                OnPropertyChanged("SelectNoneCommand");
            }
        }

        public CommandBase MarkSelectedCommand
        {
            get
            {
                return _markSelectedCommand;
            }
            set
            {
                _markSelectedCommand = value;
                OnPropertyChanged("MarkSelectedCommand");
            }
        }

        public CommandBase UnmarkSelectedCommand
        {
            get
            {
                return _unmarkSelectedCommand;
            }
            set
            {
                _unmarkSelectedCommand = value;
                OnPropertyChanged("UnmarkSelectedCommand");
            }
        }
        #endregion
    }
}
