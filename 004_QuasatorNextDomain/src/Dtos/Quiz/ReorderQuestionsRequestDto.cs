using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// Request to reorder the questions of a quiz.
/// </summary>
public class ReorderQuestionsRequestDto
{
    /// <summary>
    /// Full ordered list of question artifact ids. Must contain exactly the current set of question ids of the quiz.
    /// </summary>
    public List<int> QuestionIds { get; set; } = new();
}
