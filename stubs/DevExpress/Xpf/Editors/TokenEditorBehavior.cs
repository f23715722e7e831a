// Stand-in for DevExpress.Xpf.Editors.TokenEditorBehavior: the behavior that makes a combo box edit tokens.
using DevExpress.Mvvm.UI.Interactivity;

namespace DevExpress.Xpf.Editors
{
    public class TokenEditorBehavior : Behavior<ComboBoxEdit>
    {
    }
}
