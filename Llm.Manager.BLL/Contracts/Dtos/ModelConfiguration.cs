// One model of an LLM configuration.
using Llm.Contracts.Enums;

namespace Llm.Contracts.Dtos
{
    public class ModelConfiguration
    {
        public string ApiKey { get; set; }
        public string Endpoint { get; set; }
        public string Name { get; set; }
        public string ServiceId { get; set; }
        public int MaxTokens { get; set; }
        public float Temperature { get; set; }
        /// <summary>
        /// Seed is the only optional setting and is null when none was given. MaxTokens and
        /// Temperature are zero when unset.
        /// </summary>
        public int? Seed { get; set; }
        public ModelSourceTypes SourceType { get; set; }
    }
}
