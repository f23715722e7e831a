// Stand-in for DevExpress.Xpf.Editors.TokenComboBoxStyleSettings: a combo box whose value is a list of tokens.
namespace DevExpress.Xpf.Editors
{
    public class TokenComboBoxStyleSettings : BaseEditStyleSettings
    {
    }
}
