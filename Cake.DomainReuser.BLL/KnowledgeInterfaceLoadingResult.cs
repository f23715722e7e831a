using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    /// <summary>
    /// The outcome of loading one knowledge interface (external connector) at start: loaded or not, and why not.
    /// </summary>
    public class KnowledgeInterfaceLoadingResult
    {
        public KnowledgeInterfaceLoadingResult(Library knowledgeInterface, bool loaded, string errorMessage)
        {
            KnowledgeInterface = knowledgeInterface;
            Loaded = loaded;
            ErrorMessage = errorMessage;
        }

        public Library KnowledgeInterface { get; private set; }

        public bool Loaded { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
