// A semantic-kernel function of an LLM configuration.
namespace Llm.Contracts.Dtos
{
    public class SesSKFunctionBase
    {
        public string Name { get; set; } = string.Empty;
    }
}
