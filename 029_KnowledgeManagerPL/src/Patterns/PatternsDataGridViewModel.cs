using Privara.Windows.MVVM.ViewModels;

namespace KnowledgeManager.PL.Patterns
{
    /// <summary>
    /// The pattern grid's data context; the grid's code drives the rows itself.
    /// </summary>
    public class PatternsDataGridViewModel : ViewModelBase
    {
    }
}
