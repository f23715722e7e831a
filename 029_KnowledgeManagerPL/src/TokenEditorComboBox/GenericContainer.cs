using Cake.Engine;

namespace KnowledgeManager.PL.TokenEditorComboBox
{
    /// <summary>
    /// Wraps a knowledge element as a token of the token editor combo box; shows as the element does.
    /// </summary>
    public class GenericContainer : IGenericContainer
    {
        public GenericContainer(CAKEElement cakeElement)
        {
            CakeElement = cakeElement;
        }

        /// <summary>
        /// Wraps a plain text (an operation's name, say) as a token; shows as the text.
        /// </summary>
        public GenericContainer(string text)
        {
            Text = text;
        }

        public CAKEElement CakeElement { get; private set; }

        public string Text { get; private set; }

        /// <summary>
        /// The element as a term; null when it is not one.
        /// </summary>
        public Term CakeElementAsTerm
        {
            get { return CakeElement as Term; }
        }

        public override string ToString()
        {
            return CakeElement != null ? CakeElement.ToString() : Text ?? string.Empty;
        }
    }
}
