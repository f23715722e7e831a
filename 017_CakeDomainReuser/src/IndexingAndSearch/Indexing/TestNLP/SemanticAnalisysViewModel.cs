// 017's view model of the semantic-analysis tree (SemanticAnalysisTreeView's data context): the edit command that
// double-click on a node runs.
using System.Windows.Input;
using Privara.Windows.MVVM.ViewModels;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    public class SemanticAnalisysViewModel : ViewModelBase
    {
        private const string EditCommandName = "EditCommand";
        private ICommand _editCommand;

        /// <summary>
        /// Opens the node's pattern or term for edition; the view sets it once its data context is built.
        /// </summary>
        public ICommand EditCommand
        {
            get
            {
                return _editCommand;
            }
            set
            {
                this._editCommand = value;
                OnPropertyChanged(SemanticAnalisysViewModel.EditCommandName);
            }
        }
    }
}
