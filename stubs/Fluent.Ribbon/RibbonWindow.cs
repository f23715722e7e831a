// Stand-in for Fluent.RibbonWindow: the window that holds a ribbon.
using System.Windows;

namespace Fluent
{
    public class RibbonWindow : Window
    {
    }
}
