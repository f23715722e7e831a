// Stand-in for Fluent.BackstageTabControl: the tabs of the ribbon's backstage (file) view.
using System.Windows.Controls;

namespace Fluent
{
    public class BackstageTabControl : TabControl
    {
    }
}
