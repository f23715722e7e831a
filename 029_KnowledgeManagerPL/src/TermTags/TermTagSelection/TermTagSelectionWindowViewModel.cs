// KnowledgeManager.PL: view model of the term tag picker.
using System.Windows.Input;
using Cake.DomainReuser.BLL;
using Privara.Windows.MVVM.ViewModels;

namespace KnowledgeManager.PL.TermTags.TermTagSelection
{
    /// <summary>
    /// View model of the term tag picker: the options its Init sets, the tag and term tables it
    /// lists and the commands its menus and buttons bind to (null until Init assigns them).
    /// </summary>
    public class TermTagSelectionWindowViewModel : ViewModelBase
    {
        public bool withoutNewTermTagButton;
        public bool withoutEditTermTagButton;
        public bool withoutNewTermButton;
        public bool multiSelect;
        public bool showDeletions;
        public bool showTermsBelongingToTheSemantics;
        public bool selectingSynonymsWarning;
        public bool loadCakeElements;
        public bool changeTitle;
        public string newTitle;
        public bool myTermIsBelongsToSCM;

        public bool canAddTermTag;
        public bool canEditTermTag;
        public bool canAddTerm;
        public bool canEditTerm;

        public Rules_FamiliesDataSet.TermTagsDataTable termTags;
        public VocabularyDataSet.VocabularyDataTable terms;

        public ICommand AddNewTermTagCommand { get; set; }
        public ICommand EditTermTagCommand { get; set; }
        public ICommand SelectAllTermTagCommand { get; set; }
        public ICommand InverseSelectTermTagCommand { get; set; }
        public ICommand SelectNoneTermTagCommand { get; set; }
        public ICommand CopytoClipboardTermTagCommand { get; set; }
        public ICommand RefreshTermTagCommand { get; set; }

        public ICommand AddNewTermCommand { get; set; }
        public ICommand EditTermCommand { get; set; }
        public ICommand SelectAllTermCommand { get; set; }
        public ICommand InverseSelectTermCommand { get; set; }
        public ICommand SelectNoneTermCommand { get; set; }
        public ICommand CopytoClipboardTermCommand { get; set; }
        public ICommand RefreshTermCommand { get; set; }

        public ICommand OkCommand { get; set; }
        public ICommand CancelCommand { get; set; }
        public ICommand UpdateTermsCommand { get; set; }
    }
}
