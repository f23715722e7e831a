using Cake.Engine;

namespace KnowledgeManager.PL.TokenEditorComboBox
{
    public static class GenericContainerExtensions
    {
        /// <summary>
        /// The knowledge element the token stands for; null for no token.
        /// </summary>
        public static CAKEElement GenericContainerAsCakeElement(this IGenericContainer genericContainer)
        {
            return genericContainer == null ? null : genericContainer.CakeElement;
        }
    }
}
