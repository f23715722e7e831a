/*
 * Describes a traceability LLM context request between two documents of a project, which
 * accumulates across turns.
 */
namespace Quasator.Next.Domain.Dtos.Sherlock.Context
{
    public record TraceabilityContextRequest(
        int ProjectId,
        int SourceDocumentId,
        int TargetDocumentId,
        int? SourceElementId) : LlmContextRequest
    {
        public override string GetContextKey()
        {
            // A null SourceElementId is written as 0. For example, project 1 with documents 2 and
            // 3 gives "traceability:1:2:3:0".
            return $"traceability:{ProjectId}:{SourceDocumentId}:{TargetDocumentId}:{SourceElementId ?? 0}";
        }

        public override bool SupportsAccumulation => true; // ✅ Traceability supports multiturn
    }
}
