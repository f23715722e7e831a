// KnowledgeManager.PL: the editing mode the Mode setting holds.
namespace KnowledgeManager.PL.Properties
{
    public enum ApplicationMode
    {
        Simple,
        Advanced
    }
}
