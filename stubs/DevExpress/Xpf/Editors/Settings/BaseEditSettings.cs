// Stand-in for DevExpress.Xpf.Editors.Settings.BaseEditSettings: how a grid column shows and edits its cells.
using System.Windows;

namespace DevExpress.Xpf.Editors.Settings
{
    public abstract class BaseEditSettings : DependencyObject
    {
    }
}
