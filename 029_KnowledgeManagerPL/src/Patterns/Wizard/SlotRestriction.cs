using System.Windows.Forms;

namespace KnowledgeManager.PL.Patterns.Wizard
{
    /// <summary>
    /// Base of the inference-rule wizard's controls that show one restriction of a slot (the wizard's panels
    /// dispose them when cleared).
    /// </summary>
    public class SlotRestriction : UserControl
    {
    }
}
