using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// Extended quiz view including its resolved questions. Used by the quiz authoring views
/// and potentially by runtime evaluation flows.
/// </summary>
public class QuizDto : QuizTemplateDto
{
    /// <summary>
    /// Full question objects resolved from <see cref="QuizTemplateDto.QuestionIds"/>, in the same order.
    /// </summary>
    public List<QuestionDto> Questions { get; set; } = new();

    /// <summary>
    /// Parameterless constructor leaves Questions as an empty list and the template properties at
    /// their defaults.
    /// </summary>
    public QuizDto()
    {
    }

    /// <summary>
    /// Copies template metadata from the source; QuestionIds shares the source's list, so
    /// reordering one reorders both.
    /// </summary>
    public QuizDto(QuizTemplateDto source, List<QuestionDto> questions = null)
    {
        if (source == null)
        {
            // A null source yields an empty quiz with Questions still an empty list.
            return;
        }

        Id = source.Id;
        Name = source.Name;
        Description = source.Description;
        DurationMinutes = source.DurationMinutes;
        IsActive = source.IsActive;
        IsRetriable = source.IsRetriable;
        IsDownloadable = source.IsDownloadable;
        HasCorrectAnswers = source.HasCorrectAnswers;
        QuestionIds = source.QuestionIds;
        // A null questions argument becomes an empty list, so callers can enumerate Questions
        // without a null check.
        Questions = questions ?? new List<QuestionDto>();
    }
}
