// A stored LLM connection configuration.
namespace SRL.Mappings.Core.Ute.Llm
{
    public class LlmConfiguration
    {
        public string Name { get; set; } = string.Empty;

        public bool IsActive { get; set; }
    }
}
