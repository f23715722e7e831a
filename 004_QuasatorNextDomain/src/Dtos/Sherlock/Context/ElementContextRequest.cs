/*
 * Describes a request for LLM context about one element, keyed by its id and allowing multiturn
 * accumulation.
 */
namespace Quasator.Next.Domain.Dtos.Sherlock.Context
{
    public record ElementContextRequest(int ElementId) : LlmContextRequest
    {
        public override string GetContextKey() => $"element:{ElementId}";

        public override bool SupportsAccumulation => true; // ✅ Elements support multiturn
    }
}
