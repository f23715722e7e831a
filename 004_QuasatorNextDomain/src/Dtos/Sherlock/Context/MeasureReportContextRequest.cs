/*
 * Describes a measure report LLM context request, keyed by measure id and accumulating across
 * turns.
 */
namespace Quasator.Next.Domain.Dtos.Sherlock.Context
{
    public record MeasureReportContextRequest(int MeasureId) : LlmContextRequest
    {
        public override string GetContextKey() => $"measure-report:{MeasureId}";

        public override bool SupportsAccumulation => true; // ✅ Supports multiturn
    }
}
