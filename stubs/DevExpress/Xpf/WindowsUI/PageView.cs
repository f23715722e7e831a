// Stand-in for DevExpress.Xpf.WindowsUI.PageView: pages the user switches between (SelectedIndex, SelectionChanged).
using System.Windows.Controls;

namespace DevExpress.Xpf.WindowsUI
{
    public class PageView : TabControl
    {
    }
}
