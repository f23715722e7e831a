namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// Lightweight reference to a quiz (id + name) — used to expose the "used by" link
/// in the question authoring view without dragging the whole <see cref="QuizDto"/>.
/// </summary>
public class QuizReferenceDto
{
    /// <summary>
    /// Quiz artifact identifier.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Quiz display name.
    /// </summary>
    public string Name { get; set; } = string.Empty;
}
