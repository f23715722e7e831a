using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// DTO representing a quiz question.
/// </summary>
public class QuestionDto
{
    /// <summary>
    /// Question artifact identifier. Zero when creating, assigned on persistence.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Question text.
    /// </summary>
    public string Text { get; set; } = string.Empty;

    /// <summary>
    /// Optional override for the tenant multiselection policy.
    /// Null means "no per-question override".
    /// </summary>
    public bool? IsMultiselection { get; set; }

    /// <summary>
    /// When multiselection is enabled, defines whether all correct options or any subset is acceptable.
    /// Null means "no constraint" (any number of correct options is acceptable).
    /// </summary>
    public int? RequiredAnswerCount { get; set; }

    /// <summary>
    /// Answer options. Serialized as JSON inside the question artifact SerializedOptions field.
    /// </summary>
    public List<QuestionOptionDto> Options { get; set; } = new();

    /// <summary>
    /// Generic key/value attributes associated to the question as a whole.
    /// </summary>
    public List<QuestionAttributeDto> Attributes { get; set; } = new();
}
