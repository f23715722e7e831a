namespace KnowledgeManager.PL.Terminology.TermEdition
{
    /// <summary>
    /// The semantic panel as the IMOLA and Ralsaren term editors name it: the term editor's semantic panel.
    /// </summary>
    public class GenericTermSemanticControl : TermSemanticControl
    {
    }
}
