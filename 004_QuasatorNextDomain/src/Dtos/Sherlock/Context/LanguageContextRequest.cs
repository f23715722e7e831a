/*
 * Describes a language-scoped LLM context request that does not accumulate across turns.
 */
namespace Quasator.Next.Domain.Dtos.Sherlock.Context
{
    public record LanguageContextRequest(string LanguageCode, string? Language = null) : LlmContextRequest
    {
        /// <summary>
        /// The optional Language name is left out, so only the code separates keys.
        /// </summary>
        public override string GetContextKey() => $"language:{LanguageCode}";
        public override bool SupportsAccumulation => false; // ❌ Translation doesn't need multiturn
    }
}
