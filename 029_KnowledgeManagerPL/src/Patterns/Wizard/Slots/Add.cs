using System.Drawing;
using System.Windows.Forms;
using Ascend.Windows.Forms;

namespace KnowledgeManager.PL.Patterns.Wizard.Slots
{
    /// <summary>
    /// The wizard's "add slot" button: a gradient button with the hand cursor; the host handles its click.
    /// </summary>
    public class Add : GradientButton
    {
        public Add()
        {
            Size = new Size(24, 24);
            Cursor = Cursors.Hand;
            ImageAlign = ContentAlignment.MiddleCenter;
        }
    }
}
