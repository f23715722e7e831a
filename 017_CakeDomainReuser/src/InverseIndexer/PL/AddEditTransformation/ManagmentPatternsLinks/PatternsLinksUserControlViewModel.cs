// 017's transformation links editor's view model: the transformation's identifier, name, description and term
// transformation, the source connection and engines, the target engine, the target and source patterns with their
// selections, the links between them, and the editor's commands. The editor keeps two sets of patterns and links, one
// for a different source ontology and one for the target's own: UseDiferentSourceOntology picks the set the unsuffixed
// properties read and write, and the Aux properties reach the other set.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Cake.Engine;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.InverseIndexer.PL.AddEditTransformation.ManagmentPatternsLinks
{
    /// <summary>
    /// Every setter stores the value and then raises OnPropertyChanged with the property's name as
    /// a string literal, so renaming a property means changing its string too, or bound controls
    /// stop updating. No setter compares old and new values, so assigning the same value still
    /// notifies. The six per-set slots start null and are filled only through the properties below.
    /// </summary>
    public class PatternsLinksUserControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts at 255 and stays there until a caller assigns MaxNameLength.
        /// </summary>
        private int _maxNameLength = 255;
        /// <summary>
        /// Defaults to false, so Current is 0 and the target's own set is the active one until the
        /// flag is set.
        /// </summary>
        private bool _useDiferentSourceOntology;

        // Index 1: a different source ontology; index 0: the target's own.
        private readonly Dictionary<Pattern, Dictionary<Pattern, Link>>[] _dictionaryPatternsLinked = new Dictionary<Pattern, Dictionary<Pattern, Link>>[2];
        /// <summary>
        /// Indexed the same way as _dictionaryPatternsLinked: slot 0 for the target's own ontology,
        /// slot 1 for a different source ontology.
        /// </summary>
        private readonly ObservableCollection<Pattern>[] _currentPatternsTarget = new ObservableCollection<Pattern>[2];
        /// <summary>
        /// Only the active slot has a public accessor (CurrentPatternsSource). The other slot can
        /// be read or written only after flipping UseDiferentSourceOntology.
        /// </summary>
        private readonly ObservableCollection<Pattern>[] _currentPatternsSource = new ObservableCollection<Pattern>[2];
        private int _id;
        private string _nameTransformation;
        private string _descriptionTransformation;
        private string _connectionXML;
        private string _connectionDB;
        private CAKEEngine _sourceEngine;
        private CAKEEngine _sourceEngineAux;
        private CAKEEngine _targetEngine;
        private Language _sourceOntologyLanguage;
        private Artifact _termsTransformation;
        private bool _modelGenerationMode;
        /// <summary>
        /// The two selection collections are single fields, not per-set arrays, so switching sets
        /// leaves the selections as they were.
        /// </summary>
        private ObservableCollection<Pattern> _selectedPatternsTarget;
        private ObservableCollection<Pattern> _selectedPatternsSource;
        /// <summary>
        /// None of the commands is built here. Each stays null until a caller assigns it through
        /// its property.
        /// </summary>
        private CommandBase _search;
        private CommandBase _addPattern;
        private CommandBase _editLinksPatternSlot;
        private CommandBase _removePattern;
        private CommandBase _removeAllPatterns;
        private CommandBase _selectAllClickCommand;
        private CommandBase _selectNoneClickCommand;
        private CommandBase _inverseSelectionClickCommand;
        private CommandBase _selectTermsTransformationCommand;
        private CommandBase _deleteTermsTransformationCommand;
        private CommandBase _selectSourceOntologyCommand;
        private CommandBase _deleteSourceOntologyCommand;
        private CommandBase _doubleClickCommand;
        private CommandBase _copyToClipboardCommand;
        private CommandBase _exportToExcelCommand;
        private CommandBase _refresh;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        public string NameTransformation
        {
            get { return _nameTransformation; }
            set
            {
                _nameTransformation = value;
                OnPropertyChanged("NameTransformation");
            }
        }

        public string DescriptionTransformation
        {
            get { return _descriptionTransformation; }
            set
            {
                _descriptionTransformation = value;
                OnPropertyChanged("DescriptionTransformation");
            }
        }

        public string ConnectionXML
        {
            get { return _connectionXML; }
            set
            {
                _connectionXML = value;
                OnPropertyChanged("ConnectionXML");
            }
        }

        public string ConnectionDB
        {
            get { return _connectionDB; }
            set
            {
                _connectionDB = value;
                OnPropertyChanged("ConnectionDB");
            }
        }

        /// <summary>
        /// The longest name (and description) the editor takes.
        /// </summary>
        public int MaxNameLength
        {
            get { return _maxNameLength; }
            set
            {
                _maxNameLength = value;
                OnPropertyChanged("MaxNameLength");
            }
        }

        /// <summary>
        /// Which set of patterns and links the editor works on; changing it shows the other set.
        /// </summary>
        public bool UseDiferentSourceOntology
        {
            get { return _useDiferentSourceOntology; }
            set
            {
                // The notifications are raised after the field changes, so any view that rereads
                // the values sees the newly active set. Only the unsuffixed properties are
                // announced; nothing is raised for the Aux names, although their values swap as
                // well.
                _useDiferentSourceOntology = value;
                OnPropertyChanged("UseDiferentSourceOntology");
                OnPropertyChanged("DictionaryPatternsLinked");
                OnPropertyChanged("CurrentPatternsTarget");
                OnPropertyChanged("CurrentPatternsSource");
            }
        }

        /// <summary>
        /// Maps the flag to an array index, true to 1 and false to 0. For example, with the flag
        /// set, DictionaryPatternsLinked reads _dictionaryPatternsLinked[1].
        /// </summary>
        private int Current
        {
            get { return _useDiferentSourceOntology ? 1 : 0; }
        }

        /// <summary>
        /// Always the opposite of Current, so the unsuffixed and Aux properties never address the
        /// same slot.
        /// </summary>
        private int Other
        {
            get { return _useDiferentSourceOntology ? 0 : 1; }
        }

        public Dictionary<Pattern, Dictionary<Pattern, Link>> DictionaryPatternsLinked
        {
            get { return _dictionaryPatternsLinked[Current]; }
            set
            {
                // Replaces only the active slot's dictionary and leaves the other set's links
                // untouched.
                _dictionaryPatternsLinked[Current] = value;
                OnPropertyChanged("DictionaryPatternsLinked");
            }
        }

        /// <summary>
        /// With the flag false this reaches slot 1, the different source ontology's links. With the
        /// flag true it reaches slot 0.
        /// </summary>
        public Dictionary<Pattern, Dictionary<Pattern, Link>> DictionaryPatternsLinkedAux
        {
            get { return _dictionaryPatternsLinked[Other]; }
            set
            {
                // Writes the inactive slot, so a caller can fill the other set without switching
                // UseDiferentSourceOntology.
                _dictionaryPatternsLinked[Other] = value;
                OnPropertyChanged("DictionaryPatternsLinkedAux");
            }
        }

        /// <summary>
        /// Like DictionaryPatternsLinked, this reads and writes whichever slot Current names. Its
        /// value changes when the flag flips, even if no one assigns it.
        /// </summary>
        public ObservableCollection<Pattern> CurrentPatternsTarget
        {
            get { return _currentPatternsTarget[Current]; }
            set
            {
                _currentPatternsTarget[Current] = value;
                OnPropertyChanged("CurrentPatternsTarget");
            }
        }

        /// <summary>
        /// Reaches the target patterns of the set that is not shown. For example, with the flag
        /// false it is _currentPatternsTarget[1].
        /// </summary>
        public ObservableCollection<Pattern> CurrentPatternsTargetAux
        {
            get { return _currentPatternsTarget[Other]; }
            set
            {
                _currentPatternsTarget[Other] = value;
                OnPropertyChanged("CurrentPatternsTargetAux");
            }
        }

        /// <summary>
        /// There is no Aux counterpart for source patterns. The inactive set's source patterns are
        /// reached only by flipping the flag.
        /// </summary>
        public ObservableCollection<Pattern> CurrentPatternsSource
        {
            get { return _currentPatternsSource[Current]; }
            set
            {
                _currentPatternsSource[Current] = value;
                OnPropertyChanged("CurrentPatternsSource");
            }
        }

        /// <summary>
        /// Unlike the pattern sets, the engines are single fields that the flag does not switch.
        /// SourceEngine and SourceEngineAux are held side by side, and choosing between them
        /// happens outside this class.
        /// </summary>
        public CAKEEngine SourceEngine
        {
            get { return _sourceEngine; }
            set
            {
                _sourceEngine = value;
                OnPropertyChanged("SourceEngine");
            }
        }

        public CAKEEngine SourceEngineAux
        {
            get { return _sourceEngineAux; }
            set
            {
                _sourceEngineAux = value;
                OnPropertyChanged("SourceEngineAux");
            }
        }

        public CAKEEngine TargetEngine
        {
            get { return _targetEngine; }
            set
            {
                _targetEngine = value;
                OnPropertyChanged("TargetEngine");
            }
        }

        public Language SourceOntologyLanguage
        {
            get { return _sourceOntologyLanguage; }
            set
            {
                _sourceOntologyLanguage = value;
                OnPropertyChanged("SourceOntologyLanguage");
            }
        }

        public Artifact TermsTransformation
        {
            get { return _termsTransformation; }
            set
            {
                _termsTransformation = value;
                OnPropertyChanged("TermsTransformation");
            }
        }

        public bool ModelGenerationMode
        {
            get { return _modelGenerationMode; }
            set
            {
                _modelGenerationMode = value;
                OnPropertyChanged("ModelGenerationMode");
            }
        }

        /// <summary>
        /// The selections are bound from the grids and are shared by both sets, as the fields show.
        /// </summary>
        public ObservableCollection<Pattern> SelectedPatternsTarget
        {
            get { return _selectedPatternsTarget; }
            set
            {
                _selectedPatternsTarget = value;
                OnPropertyChanged("SelectedPatternsTarget");
            }
        }

        public ObservableCollection<Pattern> SelectedPatternsSource
        {
            get { return _selectedPatternsSource; }
            set
            {
                _selectedPatternsSource = value;
                OnPropertyChanged("SelectedPatternsSource");
            }
        }

        /// <summary>
        /// The command properties notify on assignment, so a view already bound picks up a
        /// replacement command instance.
        /// </summary>
        public CommandBase Search
        {
            get { return _search; }
            set
            {
                _search = value;
                OnPropertyChanged("Search");
            }
        }

        public CommandBase AddPattern
        {
            get { return _addPattern; }
            set
            {
                _addPattern = value;
                OnPropertyChanged("AddPattern");
            }
        }

        public CommandBase EditLinksPatternSlot
        {
            get { return _editLinksPatternSlot; }
            set
            {
                _editLinksPatternSlot = value;
                OnPropertyChanged("EditLinksPatternSlot");
            }
        }

        public CommandBase RemovePattern
        {
            get { return _removePattern; }
            set
            {
                _removePattern = value;
                OnPropertyChanged("RemovePattern");
            }
        }

        public CommandBase RemoveAllPatterns
        {
            get { return _removeAllPatterns; }
            set
            {
                _removeAllPatterns = value;
                OnPropertyChanged("RemoveAllPatterns");
            }
        }

        public CommandBase SelectAllClickCommand
        {
            get { return _selectAllClickCommand; }
            set
            {
                _selectAllClickCommand = value;
                OnPropertyChanged("SelectAllClickCommand");
            }
        }

        public CommandBase SelectNoneClickCommand
        {
            get { return _selectNoneClickCommand; }
            set
            {
                _selectNoneClickCommand = value;
                OnPropertyChanged("SelectNoneClickCommand");
            }
        }

        public CommandBase InverseSelectionClickCommand
        {
            get { return _inverseSelectionClickCommand; }
            set
            {
                _inverseSelectionClickCommand = value;
                OnPropertyChanged("InverseSelectionClickCommand");
            }
        }

        public CommandBase SelectTermsTransformationCommand
        {
            get { return _selectTermsTransformationCommand; }
            set
            {
                _selectTermsTransformationCommand = value;
                OnPropertyChanged("SelectTermsTransformationCommand");
            }
        }

        public CommandBase DeleteTermsTransformationCommand
        {
            get { return _deleteTermsTransformationCommand; }
            set
            {
                _deleteTermsTransformationCommand = value;
                OnPropertyChanged("DeleteTermsTransformationCommand");
            }
        }

        public CommandBase SelectSourceOntologyCommand
        {
            get { return _selectSourceOntologyCommand; }
            set
            {
                _selectSourceOntologyCommand = value;
                OnPropertyChanged("SelectSourceOntologyCommand");
            }
        }

        public CommandBase DeleteSourceOntologyCommand
        {
            get { return _deleteSourceOntologyCommand; }
            set
            {
                _deleteSourceOntologyCommand = value;
                OnPropertyChanged("DeleteSourceOntologyCommand");
            }
        }

        public CommandBase DoubleClickCommand
        {
            get { return _doubleClickCommand; }
            set
            {
                _doubleClickCommand = value;
                OnPropertyChanged("DoubleClickCommand");
            }
        }

        public CommandBase CopyToClipboardCommand
        {
            get { return _copyToClipboardCommand; }
            set
            {
                _copyToClipboardCommand = value;
                OnPropertyChanged("CopyToClipboardCommand");
            }
        }

        public CommandBase ExportToExcelCommand
        {
            get { return _exportToExcelCommand; }
            set
            {
                _exportToExcelCommand = value;
                OnPropertyChanged("ExportToExcelCommand");
            }
        }

        public CommandBase Refresh
        {
            get { return _refresh; }
            set
            {
                _refresh = value;
                OnPropertyChanged("Refresh");
            }
        }

        /// <summary>
        /// Asks the commands bound to the grids' menus to say again whether they can run.
        /// </summary>
        public void UpdateEnables()
        {
            // WPF's CommandManager queues a RequerySuggested event on the dispatcher instead of
            // raising it at once. Only commands whose CanExecuteChanged is hooked to that event
            // ask CanExecute again.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
