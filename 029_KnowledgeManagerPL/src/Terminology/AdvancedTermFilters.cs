namespace KnowledgeManager.PL.Terminology
{
    /// <summary>
    /// The further filters of the terms' advanced search, handed on with the plain ones when the search
    /// opens its results in a new terms window. No caller reads a member of it.
    /// </summary>
    public class AdvancedTermFilters
    {
    }
}
