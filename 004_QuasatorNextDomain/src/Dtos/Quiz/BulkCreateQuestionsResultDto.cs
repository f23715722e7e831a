using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// Outcome of a bulk question creation request.
/// </summary>
public class BulkCreateQuestionsResultDto
{
    /// <summary>
    /// Ids assigned to the question artifacts that were successfully persisted,
    /// in the same order as the input list (failed items are skipped).
    /// </summary>
    public List<int> CreatedIds { get; set; } = new();

    /// <summary>
    /// Per-item errors keyed by their position in the input list. Empty on full success.
    /// </summary>
    public List<BulkItemErrorDto> Errors { get; set; } = new();
}
