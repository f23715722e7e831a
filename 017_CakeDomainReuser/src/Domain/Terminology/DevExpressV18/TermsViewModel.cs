using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18
{
    /// <summary>
    /// View model behind the term grid: the terms it lists, the selection, the language it shows and the commands of
    /// its context menu and buttons (the grid sets them).
    /// </summary>
    public class TermsViewModel : ViewModelBase
    {
        private SessionEngine _engine;
        public SessionEngine Engine
        {
            get { return _engine; }
            set { _engine = value; OnPropertyChanged("Engine"); OnPropertyChanged("IsPivotLanguage"); }
        }

        private ObservableCollection<Term> _terms;
        public ObservableCollection<Term> Terms
        {
            get { return _terms; }
            set { _terms = value; OnPropertyChanged("Terms"); }
        }

        private Term _selectedTerm;
        public Term SelectedTerm
        {
            get { return _selectedTerm; }
            set { _selectedTerm = value; OnPropertyChanged("SelectedTerm"); }
        }

        private List<Term> _selectedTerms = new List<Term>();
        public List<Term> SelectedTerms
        {
            get { return _selectedTerms; }
            set { _selectedTerms = value; OnPropertyChanged("SelectedTerms"); }
        }

        private Language _languageToFilter;
        /// <summary>
        /// The language whose terms the grid shows; null shows the terms of every language.
        /// </summary>
        public Language LanguageToFilter
        {
            get { return _languageToFilter; }
            set { _languageToFilter = value; OnPropertyChanged("LanguageToFilter"); OnPropertyChanged("IsPivotLanguage"); }
        }

        private Language _workingLanguageInEngine;
        public Language WorkingLanguageInEngine
        {
            get { return _workingLanguageInEngine; }
            set { _workingLanguageInEngine = value; OnPropertyChanged("WorkingLanguageInEngine"); }
        }

        /// <summary>
        /// Whether the grid shows the engine's pivot language.
        /// </summary>
        public bool IsPivotLanguage
        {
            get
            {
                return LanguageToFilter != null && Engine != null && Engine.PivotLanguage != null
                    && LanguageToFilter.InternalCode == Engine.PivotLanguage.InternalCode;
            }
        }

        /// <summary>
        /// Terms are typed into the grid's new-item row only when it shows one language (the new term's).
        /// </summary>
        public bool CanAddNewRowsInList
        {
            get { return LanguageToFilter != null; }
        }

        private bool _mustShowValidationColumn;
        public bool MustShowValidationColumn
        {
            get { return _mustShowValidationColumn; }
            set { _mustShowValidationColumn = value; OnPropertyChanged("MustShowValidationColumn"); }
        }

        private bool _canAutoConsolidateTerms;
        public bool CanAutoConsolidateTerms
        {
            get { return _canAutoConsolidateTerms; }
            set { _canAutoConsolidateTerms = value; OnPropertyChanged("CanAutoConsolidateTerms"); }
        }

        private bool _canImportFromExcel;
        public bool CanImportFromExcel
        {
            get { return _canImportFromExcel; }
            set { _canImportFromExcel = value; OnPropertyChanged("CanImportFromExcel"); }
        }

        private string _loadingDecoratorText;
        public string LoadingDecoratorText
        {
            get { return _loadingDecoratorText; }
            set { _loadingDecoratorText = value; OnPropertyChanged("LoadingDecoratorText"); }
        }

        public ICommand ViewTranslationCommand { get; set; }
        public ICommand AddTermCommand { get; set; }
        public ICommand AddSynonymCommand { get; set; }
        public ICommand AddAssociationCommand { get; set; }
        private ICommand _editTermCommand;
        public ICommand EditTermCommand
        {
            get { return _editTermCommand; }
            set { _editTermCommand = value; OnPropertyChanged("EditTermCommand"); }
        }
        public ICommand DeleteTermCommand { get; set; }
        public ICommand DuplicateTermCommand { get; set; }
        public ICommand CopyToClipboardCommand { get; set; }
        public ICommand ExportToWordCommand { get; set; }
        public ICommand ImportFromExcelCommand { get; set; }
        public ICommand SynchronizePropertiesCommand { get; set; }
        public ICommand ConsolidateTermsCommand { get; set; }
        public ICommand CheckConsolidationsCommand { get; set; }
        public ICommand InsertPropertiesCommand { get; set; }
        public ICommand SendTermsToValidateCommand { get; set; }
        public ICommand RefreshCommand { get; set; }
        public ICommand RestoreGridLayoutCommand { get; set; }

        /// <summary>
        /// Asks the commands to test again whether they can run (after the selection changed).
        /// </summary>
        public void ReevaluateCommands()
        {
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
