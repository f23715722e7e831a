using DevExpress.Xpf.Editors;

namespace KnowledgeManager.PL.TokenEditorComboBox
{
    /// <summary>
    /// The token editor's combo box: a DevExpress combo box whose style settings show the edit value as tokens.
    /// </summary>
    public class ComboBoxEditEx : ComboBoxEdit
    {
    }
}
