namespace KnowledgeManager.PL.DataModel
{
    /// <summary>
    /// What a thesaurus entry stands for, as its icon shows it: a term or a synonym of one.
    /// </summary>
    public enum eTermType
    {
        Undefined = 0,
        Term = 1,
        Synonym = 2
    }
}
