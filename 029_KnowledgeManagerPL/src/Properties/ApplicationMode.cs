// KnowledgeManager.PL: the editing mode the Mode setting holds (missing from the first commit).
namespace KnowledgeManager.PL.Properties
{
    public enum ApplicationMode
    {
        Simple,
        Advanced
    }
}
