// Stand-in for DevExpress.Xpf.Core.SimpleButton: a push button.
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    public class SimpleButton : Button
    {
    }
}
