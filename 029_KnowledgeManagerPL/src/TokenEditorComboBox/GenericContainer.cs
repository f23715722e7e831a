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

        public CAKEElement CakeElement { get; private set; }

        /// <summary>
        /// The element as a term; null when it is not one.
        /// </summary>
        public Term CakeElementAsTerm
        {
            get { return CakeElement as Term; }
        }

        public override string ToString()
        {
            return CakeElement != null ? CakeElement.ToString() : string.Empty;
        }
    }
}
