// Stand-in for DevExpress.Xpf.Editors.BaseEditStyleSettings: the look of an editor (plain, tokens, ...).
using System.Windows;

namespace DevExpress.Xpf.Editors
{
    public abstract class BaseEditStyleSettings : DependencyObject
    {
    }
}
