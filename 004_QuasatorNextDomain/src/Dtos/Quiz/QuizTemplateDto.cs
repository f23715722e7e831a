using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// Light quiz template definition: metadata + ordered question ids referencing full <see cref="QuestionDto"/> objects.
/// </summary>
public class QuizTemplateDto
{
    /// <summary>
    /// Quiz artifact identifier. Zero when creating, assigned on persistence.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Human-readable identifier for the quiz template.
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Free-form description shown when listing/picking the template.
    /// </summary>
    public string Description { get; set; } = string.Empty;

    /// <summary>
    /// Recommended time budget in minutes.
    /// </summary>
    public int? DurationMinutes { get; set; }

    /// <summary>
    /// Whether the template is active.
    /// </summary>
    public bool? IsActive { get; set; }

    /// <summary>
    /// Whether users may retake the quiz.
    /// </summary>
    public bool? IsRetriable { get; set; }

    /// <summary>
    /// Whether the final report can be downloaded.
    /// </summary>
    public bool? IsDownloadable { get; set; }
    
    /// <summary>
    /// Whether the quiz includes correct answers or not.
    /// </summary>
    public bool? HasCorrectAnswers { get; set; }

    /// <summary>
    /// Ordered list of question ids associated with this quiz template.
    /// </summary>
    public List<int> QuestionIds { get; set; } = new();
}
