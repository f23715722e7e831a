// Stand-in for DevExpress.Xpf.WindowsUI.PageViewItem: one page of a PageView.
using System.Windows.Controls;

namespace DevExpress.Xpf.WindowsUI
{
    public class PageViewItem : TabItem
    {
    }
}
