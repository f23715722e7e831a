namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// What was done to a term with a parent deleted from the thesaurus tree, as the editor refreshes after it.
    /// </summary>
    public enum OperationTypeOfDeleteTerm
    {
        RemoveIt,
        Generic,
        Family,
        Specific,
        RemoveEntire
    }

    /// <summary>
    /// What was done to a root term deleted from the thesaurus tree, as the editor refreshes after it.
    /// </summary>
    public enum OperationTypeOfDeleteRoot
    {
        RemoveIt,
        Family
    }
}
