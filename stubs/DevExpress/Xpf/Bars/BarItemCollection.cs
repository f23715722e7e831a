// Stand-in for a DevExpress collection of bar items (buttons, sub-menus, separators), as a view's
// RowCellMenuCustomizations holds them.
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress.Xpf.Bars
{
    public class BarItemCollection : ObservableCollection<FrameworkElement>
    {
    }
}
