using Cake.Engine;

namespace KnowledgeManager.PL.TokenEditorComboBox
{
    /// <summary>
    /// A token of the token editor combo box: the knowledge element it stands for.
    /// </summary>
    public interface IGenericContainer
    {
        CAKEElement CakeElement { get; }
    }
}
