using System;
using System.Collections.Generic;
using System.Linq;
using SRL.Utils;
using DomainQuestionEntity = Domain.Entity.Entities.Quiz.QuestionEntity;

namespace Quasator.Next.Domain.Dtos.Quiz.Extensions;

/// <summary>
/// Bidirectional mapping between <see cref="QuestionDto"/> and the persisted
/// <see cref="DomainQuestionEntity"/>. Options and attributes are JSON-serialized into the
/// dedicated question columns (no child rows).
/// </summary>
public static class QuestionMappingExtensions
{
    /// <summary>
    /// Artifact name length cap — mirrors the Artifacts.Name varchar(250) column.
    /// </summary>
    private const int MaxArtifactNameLength = 250;

    /// <summary>
    /// Converts a persisted question entity into its DTO projection.
    /// </summary>
    /// <param name="q">Source entity (may be null).</param>
    /// <returns>DTO or null if <paramref name="q"/> is null.</returns>
    public static QuestionDto ToDto(this DomainQuestionEntity q)
    {
        if (q == null)
        {
            return null;
        }

        return new QuestionDto
        {
            Id = q.Id,
            Text = string.IsNullOrWhiteSpace(q.Text) ? (q.Name ?? string.Empty) : q.Text,
            IsMultiselection = q.IsMultiselection,
            RequiredAnswerCount = q.RequiredAnswerCount,
            Options = q.SerializedOptions.Deserialize<List<QuestionOptionDto>>(true) ?? new List<QuestionOptionDto>(),
            Attributes = q.SerializedAttributes.Deserialize<List<QuestionAttributeDto>>(true) ?? new List<QuestionAttributeDto>()
        };
    }

    /// <summary>
    /// Converts a question DTO into a persistable question entity (responsible only for
    /// options and attributes serialization into question columns).
    /// </summary>
    /// <param name="q">Source DTO (may be null).</param>
    /// <returns>Entity or null if <paramref name="q"/> is null.</returns>
    /// <remarks>
    /// <para>
    /// <c>Artifacts.Name</c> is mandatory (varchar(250), non-null) across SES / Reqvue. The
    /// authoring UX only exposes text + options; <see cref="DomainQuestionEntity.Name"/> would
    /// otherwise serialize as <c>null</c> for every saved row — fine for Postgres tolerance but
    /// EF Core SqlServer strictly maps the column to non-null <c>string</c> and fails the
    /// entire quiz list query (HTTP 500).
    /// </para>
    /// <para>
    /// We therefore derive the Name from the question text, truncated to the column width.
    /// Callers that need a human-readable title can override it afterwards; empty/whitespace
    /// text falls back to a GUID-based placeholder so the row remains listable even for
    /// work-in-progress questions.
    /// </para>
    /// </remarks>
    public static DomainQuestionEntity ToEntity(this QuestionDto q)
    {
        if (q == null)
        {
            return null;
        }

        var text = q.Text ?? string.Empty;

        // Options is serialized as given; nulls inside it are not filtered, unlike attributes.
        var serializedOptions = q.Options.Serialize(true, out _);
        var normalizedAttributes = NormalizeAttributes(q.Attributes);
        // An empty normalized attribute list is stored as null rather than as an empty JSON array.
        var serializedAttributes = normalizedAttributes.Count > 0 ? normalizedAttributes.Serialize(true, out _) : null;

        return new DomainQuestionEntity
        {
            Id = q.Id,
            Name = BuildArtifactName(text),
            Text = text,
            IsMultiselection = q.IsMultiselection,
            RequiredAnswerCount = q.RequiredAnswerCount,
            SerializedOptions = serializedOptions,
            SerializedAttributes = serializedAttributes
        };
    }

    /// <summary>
    /// Derives a valid, unique-enough <c>Artifacts.Name</c> value for a question DTO.
    /// Trims the text and truncates to <see cref="MaxArtifactNameLength"/>; falls back to a
    /// GUID-based placeholder when the caller did not supply any text yet.
    /// </summary>
    /// <param name="text">Raw question text.</param>
    /// <returns>Non-empty artifact name bounded by the column width.</returns>
    private static string BuildArtifactName(string text)
    {
        // A null text is treated as empty, so the placeholder branch covers both null and
        // whitespace-only input.
        var trimmed = (text ?? string.Empty).Trim();
        if (trimmed.Length == 0)
        {
            // The "N" format gives 32 hex digits without hyphens, so the name is 41 characters and
            // within the column width.
            return $"Question-{Guid.NewGuid():N}";
        }

        // Text longer than 250 characters keeps only its first 250 characters after trimming.
        return trimmed.Length > MaxArtifactNameLength
            ? trimmed.Substring(0, MaxArtifactNameLength)
            : trimmed;
    }

    /// <summary>
    /// Drops null entries and entries with blank keys, trims keys, and turns null values into empty
    /// trimmed strings; a null list becomes an empty list. Duplicate keys are kept.
    /// </summary>
    private static List<QuestionAttributeDto> NormalizeAttributes(List<QuestionAttributeDto> attributes)
    {
        if (attributes == null)
        {
            return new List<QuestionAttributeDto>();
        }

        return attributes
            .Where(a => a != null && !string.IsNullOrWhiteSpace(a.Key))
            .Select(a => new QuestionAttributeDto
            {
                Key = a.Key.Trim(),
                Value = (a.Value ?? string.Empty).Trim()
            })
            .ToList();
    }
}
