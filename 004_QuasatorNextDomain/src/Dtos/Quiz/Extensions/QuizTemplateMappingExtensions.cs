using System;
using System.Collections.Generic;
using DomainQuizTemplateEntity = Domain.Entity.Entities.Quiz.QuizTemplateEntity;

namespace Quasator.Next.Domain.Dtos.Quiz.Extensions;

/// <summary>
/// Bidirectional mapping between <see cref="QuizTemplateDto"/> and the persisted
/// <see cref="DomainQuizTemplateEntity"/>. Question membership is persisted as question artifact ids.
/// </summary>
public static class QuizTemplateMappingExtensions
{
    /// <summary>
    /// Converts a persisted quiz template entity into its DTO projection.
    /// </summary>
    /// <param name="q">Source entity (may be null).</param>
    /// <returns>DTO or null if <paramref name="q"/> is null.</returns>
    public static QuizTemplateDto ToDto(this DomainQuizTemplateEntity q)
    {
        if (q == null)
        {
            return null;
        }

        return new QuizTemplateDto
        {
            Id = q.Id,
            Name = q.Name,
            Description = q.Description,
            DurationMinutes = q.DurationMinutes,
            IsActive = q.IsActive,
            IsRetriable = q.IsRetriable,
            IsDownloadable = q.IsDownloadable,
            HasCorrectAnswers = q.HasCorrectAnswers ?? true,
            QuestionIds = q.QuestionIds ?? new List<int>()
        };
    }

    /// <summary>
    /// Trims the name and caps it at the 250-character artifact name width; null becomes an empty
    /// string. For example, 300 characters become the first 250.
    /// </summary>
    public static string TruncateForArtifactName(this string name) =>
        (name ?? string.Empty).Trim() is { Length: > 250 } t ? t[..250] : (name ?? string.Empty).Trim();

    /// <summary>
    /// Converts a quiz DTO into a persistable quiz template entity (responsible only for template metadata).
    /// </summary>
    /// <param name="q">Source DTO (may be null).</param>
    /// <returns>Entity or null if <paramref name="q"/> is null.</returns>
    public static DomainQuizTemplateEntity ToEntity(this QuizTemplateDto q)
    {
        if (q == null)
        {
            return null;
        }

        return new DomainQuizTemplateEntity
        {
            Id = q.Id,
            Name = TruncateForArtifactName(q.Name),
            Description = q.Description,
            DurationMinutes = q.DurationMinutes,
            IsActive = q.IsActive,
            IsRetriable = q.IsRetriable,
            IsDownloadable = q.IsDownloadable,
            HasCorrectAnswers = q.HasCorrectAnswers ?? true,
            QuestionIds = q.QuestionIds ?? new List<int>()
        };
    }
}
