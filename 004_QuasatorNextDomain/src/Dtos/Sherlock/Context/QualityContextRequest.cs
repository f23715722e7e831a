/*
 * Describes a quality LLM context request for one module that carries the user prompt and a chunk
 * size, and does not accumulate across turns.
 */
using System.Text.Json;

namespace Quasator.Next.Domain.Dtos.Sherlock.Context
{
    public record QualityContextRequest(
        int ModuleId,
        string UserPrompt,
        int ChunkSize = 10) : LlmContextRequest
    {
        public override string GetContextKey() => $"quality:{ModuleId}";

        public override bool SupportsAccumulation => false; // ❌ Quality doesn't support multiturn

        /// <summary>
        /// Sends the prompt and chunk size as JSON, for example {"userPrompt":"…","chunkSize":10}
        /// when the default chunk size is used.
        /// </summary>
        public override string? BuildFunctionAdditionalInfo()
        {
            var additionalInfo = new
            {
                userPrompt = UserPrompt,
                chunkSize = ChunkSize
            };
            return JsonSerializer.Serialize(additionalInfo);
        }
    }
}
