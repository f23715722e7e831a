using System.Windows.Forms;

namespace KnowledgeManager.PL.Patterns.Wizard
{
    /// <summary>
    /// The inference-rule wizard's control for a slot restricted by a cluster and a word type together (the
    /// wizard's panels dispose it when cleared).
    /// </summary>
    public class SemanticAndTermTag : UserControl
    {
    }
}
