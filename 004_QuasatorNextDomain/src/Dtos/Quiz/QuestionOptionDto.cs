namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// DTO representing a single answer option of a <see cref="QuestionDto"/>.
/// </summary>
public class QuestionOptionDto
{
    /// <summary>
    /// Option text.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    /// <summary>
    /// Whether this option is a correct answer.
    /// </summary>
    public bool? IsCorrect { get; set; }
}
