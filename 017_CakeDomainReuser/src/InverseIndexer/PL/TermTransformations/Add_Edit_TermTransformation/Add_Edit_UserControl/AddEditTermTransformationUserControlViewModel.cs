// 017's term-transformation editor's view model: the transformation's name, description and source connection, the
// source and target engines and terms, the term links with the ones deleted, and the editor's commands; it holds state
// and notifies changes.
using System.Collections.ObjectModel;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Privara.Windows.MVVM.Commands;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.InverseIndexer.PL.TermTransformations.Add_Edit_TermTransformation.Add_Edit_UserControl
{
    /// <summary>
    /// Each setter stores the value and raises OnPropertyChanged with the property's name as a
    /// string literal, so renaming a property means changing its string too. No setter checks for
    /// an unchanged value, so assigning the same value notifies again. No property here raises
    /// notifications for any other property.
    /// </summary>
    public class AddEditTermTransformationUserControlViewModel : ViewModelBase
    {
        private int _id;
        private string _nameTermTransformation;
        private string _descriptionTransformation;
        /// <summary>
        /// Starts at 255 until a caller assigns MaxNameLength.
        /// </summary>
        private int _maxNameLength = 255;
        private string _connectionXML;
        /// <summary>
        /// Source and target database connections are held separately, while ConnectionXML is a
        /// single value.
        /// </summary>
        private string _sourceConnectionDB;
        private string _targetConnectionDB;
        /// <summary>
        /// A plain flag. Unlike the pattern-links editor's flag, it switches no collections or
        /// engines here and only notifies its own name.
        /// </summary>
        private bool _useDiferentSourceOntology;
        private CAKEEngine _sourceEngine;
        /// <summary>
        /// Held beside SourceEngine. This class never chooses between the two; callers decide which
        /// engine to use.
        /// </summary>
        private CAKEEngine _sourceEngineAux;
        /// <summary>
        /// Stored as given, with nothing here tying it to SourceEngine or SourceEngineAux.
        /// </summary>
        private DataStore _sourceDataStore;
        private CAKEEngine _targetEngine;
        /// <summary>
        /// The selected source and target terms are single references that stay null until a caller
        /// assigns them.
        /// </summary>
        private Term _selectedSourceTerm;
        private Term _selectedTargetTerm;
        /// <summary>
        /// Replacing the collection raises a change for CurrentTermsLinked. Adding to or removing
        /// from the collection raises only the ObservableCollection's own collection-change events.
        /// </summary>
        private ObservableCollection<LinkBetweenTerms> _currentTermsLinked;
        /// <summary>
        /// Kept apart from CurrentTermsLinked. This class never moves links between the two
        /// collections; callers do that.
        /// </summary>
        private ObservableCollection<LinkBetweenTerms> _linksDeleted;
        /// <summary>
        /// The link picked in the list. Nothing here checks that it belongs to CurrentTermsLinked.
        /// </summary>
        private LinkBetweenTerms _termsLinkedSelected;
        /// <summary>
        /// None of the commands is built here. Each stays null until assigned, and the notification
        /// lets an already bound view pick up the new instance.
        /// </summary>
        private CommandBase _selectSourceOntologyCommand;
        private CommandBase _deleteSourceOntologyCommand;
        private CommandBase _selectSourceTermCommand;
        private CommandBase _deleteSourceTermCommand;
        private CommandBase _selectTargetTermCommand;
        private CommandBase _deleteTargetTermCommand;
        private CommandBase _addLinkedTermsCommand;
        private CommandBase _editLinkedTermsCommand;
        private CommandBase _removeLinkedTermsCommand;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        public string NameTermTransformation
        {
            get { return _nameTermTransformation; }
            set
            {
                _nameTermTransformation = value;
                OnPropertyChanged("NameTermTransformation");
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

        public string ConnectionXML
        {
            get { return _connectionXML; }
            set
            {
                _connectionXML = value;
                OnPropertyChanged("ConnectionXML");
            }
        }

        public string SourceConnectionDB
        {
            get { return _sourceConnectionDB; }
            set
            {
                _sourceConnectionDB = value;
                OnPropertyChanged("SourceConnectionDB");
            }
        }

        public string TargetConnectionDB
        {
            get { return _targetConnectionDB; }
            set
            {
                _targetConnectionDB = value;
                OnPropertyChanged("TargetConnectionDB");
            }
        }

        /// <summary>
        /// Setting this flag raises no notification for SourceEngine, SourceEngineAux or
        /// SourceDataStore. A caller that swaps them must assign each one itself.
        /// </summary>
        public bool UseDiferentSourceOntology
        {
            get { return _useDiferentSourceOntology; }
            set
            {
                _useDiferentSourceOntology = value;
                OnPropertyChanged("UseDiferentSourceOntology");
            }
        }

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

        public DataStore SourceDataStore
        {
            get { return _sourceDataStore; }
            set
            {
                _sourceDataStore = value;
                OnPropertyChanged("SourceDataStore");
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

        public Term SelectedSourceTerm
        {
            get { return _selectedSourceTerm; }
            set
            {
                _selectedSourceTerm = value;
                OnPropertyChanged("SelectedSourceTerm");
            }
        }

        public Term SelectedTargetTerm
        {
            get { return _selectedTargetTerm; }
            set
            {
                _selectedTargetTerm = value;
                OnPropertyChanged("SelectedTargetTerm");
            }
        }

        /// <summary>
        /// Bound lists follow the collection assigned here, so assign a new collection rather than
        /// relying on a field shared with another view model.
        /// </summary>
        public ObservableCollection<LinkBetweenTerms> CurrentTermsLinked
        {
            get { return _currentTermsLinked; }
            set
            {
                _currentTermsLinked = value;
                OnPropertyChanged("CurrentTermsLinked");
            }
        }

        /// <summary>
        /// Starts null. A caller must assign a collection before adding deleted links to it.
        /// </summary>
        public ObservableCollection<LinkBetweenTerms> LinksDeleted
        {
            get { return _linksDeleted; }
            set
            {
                _linksDeleted = value;
                OnPropertyChanged("LinksDeleted");
            }
        }

        public LinkBetweenTerms TermsLinkedSelected
        {
            get { return _termsLinkedSelected; }
            set
            {
                _termsLinkedSelected = value;
                OnPropertyChanged("TermsLinkedSelected");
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

        public CommandBase SelectSourceTermCommand
        {
            get { return _selectSourceTermCommand; }
            set
            {
                _selectSourceTermCommand = value;
                OnPropertyChanged("SelectSourceTermCommand");
            }
        }

        public CommandBase DeleteSourceTermCommand
        {
            get { return _deleteSourceTermCommand; }
            set
            {
                _deleteSourceTermCommand = value;
                OnPropertyChanged("DeleteSourceTermCommand");
            }
        }

        public CommandBase SelectTargetTermCommand
        {
            get { return _selectTargetTermCommand; }
            set
            {
                _selectTargetTermCommand = value;
                OnPropertyChanged("SelectTargetTermCommand");
            }
        }

        public CommandBase DeleteTargetTermCommand
        {
            get { return _deleteTargetTermCommand; }
            set
            {
                _deleteTargetTermCommand = value;
                OnPropertyChanged("DeleteTargetTermCommand");
            }
        }

        public CommandBase AddLinkedTermsCommand
        {
            get { return _addLinkedTermsCommand; }
            set
            {
                _addLinkedTermsCommand = value;
                OnPropertyChanged("AddLinkedTermsCommand");
            }
        }

        public CommandBase EditLinkedTermsCommand
        {
            get { return _editLinkedTermsCommand; }
            set
            {
                _editLinkedTermsCommand = value;
                OnPropertyChanged("EditLinkedTermsCommand");
            }
        }

        public CommandBase RemoveLinkedTermsCommand
        {
            get { return _removeLinkedTermsCommand; }
            set
            {
                _removeLinkedTermsCommand = value;
                OnPropertyChanged("RemoveLinkedTermsCommand");
            }
        }
    }
}
