// What the LLM service is connected with: models, system message, context, the configured functions and the
// plug-ins of the calling program.
using Llm.Contracts.Dtos.Context;

namespace Llm.Contracts.Dtos
{
    public class LlmConfigurationDto
    {
        public ModelConfiguration MainModelConfiguration { get; set; }
        public ModelConfiguration EmbeddingModelConfiguration { get; set; }
        public InferenceContext InferenceContextData { get; set; } = new InferenceContext();
        public string SystemMessage { get; set; }
        public HashSet<SesSKFunctionBase> Functions { get; set; } = new HashSet<SesSKFunctionBase>();
        public object[] ExternalPlugins { get; set; }
    }
}
