using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using Privara.Windows.MVVM.ViewModels;

namespace KnowledgeManager.PL.Stemming.Rules
{
    /// <summary>
    /// The rule picker's view model: the rules listed, the rules selected, whether deleted rules are listed,
    /// and the commands the window assigns in Init.
    /// </summary>
    public class SelectRuleViewModel : ViewModelBase
    {
        private ObservableCollection<Cake.Engine.Rule> rules;
        private ObservableCollection<Cake.Engine.Rule> selectedRules = new ObservableCollection<Cake.Engine.Rule>();
        private bool showDeletions;

        public ObservableCollection<Cake.Engine.Rule> Rules
        {
            get { return rules; }
            set
            {
                rules = value;
                OnPropertyChanged("Rules");
            }
        }

        public ObservableCollection<Cake.Engine.Rule> SelectedRules
        {
            get { return selectedRules; }
            set
            {
                selectedRules = value;
                OnPropertyChanged("SelectedRules");
            }
        }

        public bool ShowDeletions
        {
            get { return showDeletions; }
            set
            {
                showDeletions = value;
                OnPropertyChanged("ShowDeletions");
            }
        }

        public ICommand AddStemmingClickCommand { get; set; }
        public ICommand EditStemmingClickCommand { get; set; }
        public ICommand SearchClickCommand { get; set; }
        public ICommand ExportExcelClickCommand { get; set; }
        public ICommand MouseDoubleClickCommand { get; set; }
        public ICommand RefreshCommand { get; set; }
        public ICommand CopyToClipboardCommand { get; set; }
        public ICommand OKCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        public ICommand CloseCommand { get; set; }

        /// <summary>
        /// The selection changed: the bindings on it are told.
        /// </summary>
        public void SelectedElementsToAdd_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("SelectedRules");
        }
    }
}
