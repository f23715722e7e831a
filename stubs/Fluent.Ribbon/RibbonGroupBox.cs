// Stand-in for Fluent.RibbonGroupBox: a titled group of ribbon controls.
using System.Windows.Controls;

namespace Fluent
{
    public class RibbonGroupBox : HeaderedItemsControl
    {
    }
}
