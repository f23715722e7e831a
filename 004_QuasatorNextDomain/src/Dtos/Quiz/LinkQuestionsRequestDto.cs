using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// Request to associate (or dissociate) question artifact ids to/from a quiz.
/// </summary>
public class LinkQuestionsRequestDto
{
    /// <summary>
    /// Ordered list of question artifact ids.
    /// </summary>
    public List<int> QuestionIds { get; set; } = new();
}
