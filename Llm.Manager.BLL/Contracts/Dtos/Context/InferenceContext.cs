// What the LLM is given besides the chat: the additional text and the contexts by kind.
namespace Llm.Contracts.Dtos.Context
{
    public class InferenceContext
    {
        public string AdditionalContext { get; set; }

        public bool UseEmbeddings { get; set; }

        public Dictionary<ContextType, List<IContextDto>> Contexts { get; set; } = new Dictionary<ContextType, List<IContextDto>>();

        public void ClearAllContexts()
        {
            Contexts?.Clear();
        }

        /// <summary>
        /// Adds the contexts to those already held for the kind.
        /// </summary>
        public void AddContexts(ContextType contextType, List<IContextDto> contexts)
        {
            Contexts ??= new Dictionary<ContextType, List<IContextDto>>();
            if (!Contexts.TryGetValue(contextType, out var list))
            {
                list = new List<IContextDto>();
                Contexts[contextType] = list;
            }
            list.AddRange(contexts);
        }
    }
}
