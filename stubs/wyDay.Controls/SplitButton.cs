// Stand-in for wyDay.Controls.SplitButton: a button that carries a drop-down menu (SplitMenuStrip); the callers
// also set it as the ContextMenuStrip, which opens it.
using System.Windows.Forms;

namespace wyDay.Controls
{
    public class SplitButton : Button
    {
        public ContextMenuStrip SplitMenuStrip { get; set; }
    }
}
