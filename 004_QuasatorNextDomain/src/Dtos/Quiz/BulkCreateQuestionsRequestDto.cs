using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// Request to persist several questions in a single call (e.g. after a wizard AI proposal).
/// </summary>
public class BulkCreateQuestionsRequestDto
{
    /// <summary>
    /// Questions to be created. Each entry is processed independently; failures do not abort
    /// the whole batch (their errors are reported back in the response).
    /// </summary>
    public List<QuestionDto> Questions { get; set; } = new();
}
