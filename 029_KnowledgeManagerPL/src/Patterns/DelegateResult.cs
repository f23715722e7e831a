using System.Windows.Forms;
using Cake.Engine;

namespace KnowledgeManager.PL.Patterns
{
    /// <summary>
    /// What a host's WinForms dialog answered: the button, the pattern it made or edited and the weight given.
    /// </summary>
    public class DelegateResult
    {
        public DialogResult DialogResult { get; set; }

        public Pattern Pattern { get; set; }

        public int Weight { get; set; }
    }
}
