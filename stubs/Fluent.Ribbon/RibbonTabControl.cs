// Stand-in for Fluent.RibbonTabControl: the ribbon's tab strip, a tab control whose selected item is the ribbon's tab.
using System.Windows.Controls;

namespace Fluent
{
    public class RibbonTabControl : TabControl
    {
    }
}
