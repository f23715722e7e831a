// One answer of the LLM; FunctionType names the function that gave it.
namespace Llm.Contracts
{
    public class LlmResponse
    {
        public string GeneratedText { get; set; }
        public string FunctionType { get; set; }
    }
}
