namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// The term editor's semantic panel.
    /// </summary>
    public class GenericTermSemanticControl : TermSemanticControl
    {
    }
}
