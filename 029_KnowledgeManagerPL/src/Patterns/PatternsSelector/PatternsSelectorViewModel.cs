/*
 * Holds the state bound by the pattern picker window: the pattern list, the current selection,
 * filter flags, caption texts and command slots. Each notifying setter stores its value and then
 * raises OnPropertyChanged with a constant that must match the property's name exactly, or bound
 * controls will not refresh. The window fills every command and value in its Init before it
 * assigns DataContext, and it reads SelectedPatterns back when the dialog is accepted.
 * CopyToClipboardCommand and RefreshCommand raise no notification, so they depend on being
 * assigned before binding.
 */
using System.Windows.Input;
using System.Collections.ObjectModel;
using Privara.Windows.MVVM.ViewModels;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace KnowledgeManager.PL.Patterns.PatternsSelector {
    public class PatternsSelectorViewModel : ValidatableViewModelBase {
        private ObservableCollection<Pattern> _patterns;
        /// <summary>
        /// The window replaces the whole collection on each load, and the new value may be null.
        /// The setter raises the notice so the grid picks up the new instance.
        /// </summary>
        public ObservableCollection<Pattern> Patterns {
            get => _patterns; set
            {
                _patterns = value;
                this.OnPropertyChanged(PatternsPropertyName);
            }
        }

        private const string PatternsPropertyName = "Patterns";

        private ObservableCollection<Pattern> _selectedPatterns;
        /// <summary>
        /// Created empty by the window's Init. It is read on accept, and a current row may be
        /// appended to it there when it is empty.
        /// </summary>
        public ObservableCollection<Pattern> SelectedPatterns {
            get => _selectedPatterns; set
            {
                _selectedPatterns = value;
                this.OnPropertyChanged(SelectedPatternsPropertyName);
            }
        }

        private const string SelectedPatternsPropertyName = "SelectedPatterns";

        private ICommand _searchClickCommand;
        private const string SearchclickCommandPropertyName = "SearchClickCommand";

        private ICommand _MouseDoubleClickCommand;
        private const string MouseDoubleClickCommandPropertyName = "MouseDoubleClickCommand";

        private bool _HasContentSelected;
        private const string HasContentSelectedPropertyName = "HasContentSelected";

        //Filtering
        private bool _isOnlyshowingBelongingToTheGroup;
        /// <summary>
        /// These flags only mirror Init's filter arguments for display. The filtering itself
        /// happens when the DataStore query loads the patterns.
        /// </summary>
        public bool IsOnlyshowingBelongingToTheGroup {
            get => _isOnlyshowingBelongingToTheGroup; set
            {
                _isOnlyshowingBelongingToTheGroup = value;
                this.OnPropertyChanged(IsOnlyshowingBelongingToTheGroupPropertyName);
            }
        }

        private const string IsOnlyshowingBelongingToTheGroupPropertyName = "IsOnlyshowingBelongingToTheGroup";

        private bool _isOnlyShowingIndexable;
        public bool IsOnlyShowingIndexable {
            get => _isOnlyShowingIndexable; set
            {
                _isOnlyShowingIndexable = value;
                this.OnPropertyChanged(IsOnlyShowingIndexablePropertyName);
            }
        }

        private const string IsOnlyShowingIndexablePropertyName = "IsOnlyShowingIndexable";

        private bool _isOnlyShowingEnabled;
        public bool IsOnlyShowingEnabled {
            get => _isOnlyShowingEnabled; set
            {
                _isOnlyShowingEnabled = value;
                this.OnPropertyChanged(IsOnlyShowingEnabledPropertyName);
            }
        }

        private const string IsOnlyShowingEnabledPropertyName = "IsOnlyShowingEnabled";

        private bool _isOnlyShowingNonDeleted;
        public bool IsOnlyShowingNonDeleted {
            get => _isOnlyShowingNonDeleted; set
            {
                _isOnlyShowingNonDeleted = value;
                this.OnPropertyChanged(IsOnlyShowingNonDeletedPropertyName);
            }
        }

        private const string IsOnlyShowingNonDeletedPropertyName = "IsOnlyShowingNonDeleted";

        /// <summary>
        /// Set to true by the window once a selection exists. Nothing in this code sets it back to
        /// false.
        /// </summary>
        public bool HasContentSelected {
            get => _HasContentSelected; set
            {
                _HasContentSelected = value;
                this.OnPropertyChanged(HasContentSelectedPropertyName);
            }
        }

        private string _groupBoxHeader;
        /// <summary>
        /// The window fills this and the caption strings below from format resources.
        /// </summary>
        public string GroupBoxHeader {
            get => _groupBoxHeader; set
            {
                _groupBoxHeader = value;
                this.OnPropertyChanged(GroupBoxHeaderPropertyName);
            }
        }

        private const string GroupBoxHeaderPropertyName = "GroupBoxHeader";


        private string _belongingToTheGroupName;
        /// <summary>
        /// Left null when the window has no pattern group.
        /// </summary>
        public string BelongingToTheGroupName {
            get => _belongingToTheGroupName; set
            {
                _belongingToTheGroupName = value;
                this.OnPropertyChanged(BelongingToTheGroupNamePropertyName);
            }
        }

        private const string BelongingToTheGroupNamePropertyName = "BelongingToTheGroupName";

        private string _showingIndexableName;
        public string ShowingIndexableName {
            get => _showingIndexableName; set
            {
                _showingIndexableName = value;
                this.OnPropertyChanged(ShowingIndexableNamePropertyName);
            }
        }

        private const string ShowingIndexableNamePropertyName = "ShowingIndexableName";

        private string _showingEnabledName;
        public string ShowingEnabledName {
            get => _showingEnabledName; set
            {
                _showingEnabledName = value;
                this.OnPropertyChanged(ShowingEnabledNamePropertyName);
            }
        }

        private const string ShowingEnabledNamePropertyName = "ShowingEnabledName";

        private string _showingNonDeletedName;
        public string ShowingNonDeletedName {
            get => _showingNonDeletedName; set
            {
                _showingNonDeletedName = value;
                this.OnPropertyChanged(ShowingNonDeletedNamePropertyName);
            }
        }

        private const string ShowingNonDeletedNamePropertyName = "ShowingNonDeletedName";

        private ICommand _cancelCommand;
        public ICommand CancelCommand {
            get => _cancelCommand; set
            {
                _cancelCommand = value;
                // The literal name must stay equal to the property's name, or bindings on it will
                // not refresh.
                this.OnPropertyChanged("CancelCommand");
            }
        }

        private ICommand _OKCommand;
        public ICommand OKCommand {
            get => _OKCommand; set
            {
                _OKCommand = value;
                this.OnPropertyChanged("OKCommand");
            }
        }

        public ICommand MouseDoubleClickCommand {
            get => _MouseDoubleClickCommand; set {
                _MouseDoubleClickCommand = value;
                this.OnPropertyChanged(MouseDoubleClickCommandPropertyName);
            }
        }

        /// <summary>
        /// No field has a validation rule here, and every field name yields null.
        /// </summary>
        protected override string OnValidateField(string fieldName) {
            return null;
        }

        /// <summary>
        /// These two auto-properties raise no change notice. A value assigned after DataContext is
        /// set would not reach the bindings.
        /// </summary>
        public ICommand CopyToClipboardCommand { get; set; }

        public ICommand RefreshCommand { get; set; }

        public ICommand SearchClickCommand {
            get => _searchClickCommand; set
            {
                _searchClickCommand = value;
                this.OnPropertyChanged(SearchclickCommandPropertyName);
            }
        }

        public ICommand ExportExcelClickCommand {
            get => _exportExcelClickCommand; set
            {
                _exportExcelClickCommand = value;
                this.OnPropertyChanged(ExportExcelClickCommandPropertyName);
            }
        }

        public void SelectedElementsToAdd_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {

        }

        private const string ExportExcelClickCommandPropertyName = "ExportExcelClickCommand";
        private ICommand _exportExcelClickCommand;

        /// <summary>
        /// The window points this at the handler that sets HasContentSelected when the selection is
        /// not empty.
        /// </summary>
        public ICommand SelectionChangedViewModel {
            get => _SelectionChangedViewModel; set
            {
                _SelectionChangedViewModel = value;
                this.OnPropertyChanged(SelectionChangedViewModelPropertyName);
            }
        }

        private const string SelectionChangedViewModelPropertyName = "SelectionChangedViewModel";
        private ICommand _SelectionChangedViewModel;

        private bool _CanShowSyntax;
        /// <summary>
        /// True only when the window was given a step-2 delegate. Its value is fixed for each Init
        /// call.
        /// </summary>
        public bool CanShowSyntax {
            get => _CanShowSyntax; set
            {
                _CanShowSyntax = value;
                this.OnPropertyChanged(CanShowSyntaxPropertyName);
            }
        }

        private const string CanShowSyntaxPropertyName = "CanShowSyntax";

    }
}
