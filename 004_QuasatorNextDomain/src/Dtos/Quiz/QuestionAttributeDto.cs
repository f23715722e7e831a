namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// DTO representing a generic key/value attribute associated to a question.
/// </summary>
public class QuestionAttributeDto
{
    /// <summary>
    /// Attribute key.
    /// </summary>
    public string Key { get; set; } = string.Empty;

    /// <summary>
    /// Attribute value.
    /// </summary>
    public string Value { get; set; } = string.Empty;
}
