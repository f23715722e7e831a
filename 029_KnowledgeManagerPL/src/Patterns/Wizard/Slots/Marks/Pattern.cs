using System.Drawing;
using System.Drawing.Drawing2D;
using Ascend.Windows.Forms;

namespace KnowledgeManager.PL.Patterns.Wizard.Slots.Marks
{
    /// <summary>
    /// The mark the pattern pickers draw beside a pattern: a short gradient line (the hosts set its colours).
    /// </summary>
    public class Pattern : GradientLine
    {
        public Pattern()
        {
            Size = new Size(3, 18);
            GradientMode = LinearGradientMode.Vertical;
            RenderMode = RenderMode.Gradient;
        }
    }
}
