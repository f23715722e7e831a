/*
 * View model for the inference rule group selection dialog. It holds the commands and the
 * show-deletions flag that the window binds to, and each command setter raises a property-change
 * notification so bound controls pick up a replaced command.
 */
using Cake.Engine;
using System;
using System.Collections.Specialized;
using System.Windows.Input;
using Privara.Windows.MVVM.ViewModels;

namespace KnowledgeManager.PL.PatternGroups
{
    public class SelectInferenceRuleGroupViewModel : ValidatableViewModelBase
    {
        private bool _showDeletions;
        /// <summary>
        /// The setter raises the change notification on every assignment, even when the value is
        /// the same.
        /// </summary>
        public bool ShowDeletions
        {
            get { return _showDeletions; }
            set
            {
                _showDeletions = value;
                OnPropertyChanged(ShowDeletionsPropertyName);
            }
        }

        private System.Windows.Input.ICommand _searchClickCommand;
        /// <summary>
        /// These notification names are plain strings, so they must match the property names
        /// exactly or bound controls will not refresh.
        /// </summary>
        private const string ShowDeletionsPropertyName = "ShowDeletions";
        private ICommand _cancelCommand;

        private ICommand _OKCommand;
        private const string ExportExcelClickCommandPropertyName = "ExportExcelClickCommand";

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            set
            {
                _cancelCommand = value;
                OnPropertyChanged("CancelCommand");
            }
        }

        public ICommand OKCommand
        {
            get { return _OKCommand; }
            set
            {
                _OKCommand = value;
                OnPropertyChanged("OKCommand");
            }
        }

        /// <summary>
        /// These auto-properties raise no change notification, so a binding only sees the value
        /// present when the binding is first evaluated.
        /// </summary>
        public ICommand MouseDoubleClickCommand { get; set; }

        protected override string OnValidateField(string fieldName)
        {
            throw new NotImplementedException();
        }

        public ICommand CopyToClipboardCommand { get; set; }
        public ICommand RefreshCommand { get; set; }

        public ICommand SearchClickCommand
        {
            get { return _searchClickCommand; }
            set
            {
                _searchClickCommand = value;
                OnPropertyChanged(SearchclickCommandPropertyName);
            }
        }
        private ICommand _exportExcelClickCommand;
        public ICommand ExportExcelClickCommand
        {
            get { return _exportExcelClickCommand; }
            set
            {
                _exportExcelClickCommand = value;
                OnPropertyChanged(ExportExcelClickCommandPropertyName);
            }
        }

        public void SelectedElementsToAdd_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

        }
        /// <summary>
        /// This is an instance field, not a constant like the other names. The SearchClickCommand
        /// setter reads it, so its text must stay equal to that property's name.
        /// </summary>
        private string SearchclickCommandPropertyName = "SearchClickCommand";
        public SelectInferenceRuleGroupViewModel()
        {

        }
    }
}
