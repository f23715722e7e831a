using System.Globalization;
using System.Text.Json;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Domain.Model.Cake;
using Artifact = Domain.Model.Cake.Artifact;

namespace Cake.PreservationWatch.Infrastructure.Mappers;
/// <summary>
/// Converts between PreservationAlert and Artifact, storing the alert's fields as tagged metadata
/// entries. These tag names are the stored keys, so renaming one orphans data that is already
/// saved.
/// </summary>
public static class AlertsMapper
{
    private const string TagCandidateId = "CandidateId";
    private const string TagAffectedArtifactId = "AffectedArtifactId";
    private const string TagTitle = "Title";
    private const string TagDescription = "Description";
    private const string TagPriority = "Priority";
    private const string TagPriorityScore = "PriorityScore";
    private const string TagAffectedFormat = "AffectedFormat";
    private const string TagCurrentVersion = "CurrentVersion";
    private const string TagRecommendedVersion = "RecommendedVersion";
    private const string TagSourceUrl = "SourceUrl";
    private const string TagAffectedItemsCount = "AffectedItemsCount";
    private const string TagAppliedStrategies = "AppliedStrategies";
    private const string TagStrategyScores = "StrategyScores";
    private const string TagRecommendedActions = "RecommendedActions";
    private const string TagCreatedAt = "CreatedAt";
    private const string TagIsAcknowledged = "IsAcknowledged";
    private const string TagAcknowledgedAt = "AcknowledgedAt";
    private const string TagIsDiscarded = "IsDiscarded";
    private const string TagSupportedUntil = "SupportedUntil";

    /// <summary>
    /// The tags of the nullable fields: written only when the field has a value.
    /// </summary>
    private static readonly string[] NullableTags = { TagAffectedArtifactId, TagCurrentVersion, TagRecommendedVersion, TagAcknowledgedAt, TagSupportedUntil };

    /// <summary>
    /// Converts an <see cref="Artifact"/> into a <see cref="PreservationAlert"/>.
    /// </summary>
    public static PreservationAlert MapToAlert(this Artifact artifact)
    {
        // Fields with no metadata entry fall back either to the artifact's own columns (Name,
        // Description, LastModificationDate) or to empty values.
        var meta = MappersUtils.ToMetaDictionary(artifact.Metadatas);

        return new PreservationAlert
        {
            Id = artifact.Cod_artifact.ToString(CultureInfo.InvariantCulture),
            CandidateId = meta.GetValueOrDefault(TagCandidateId, string.Empty),
            AffectedArtifactId = meta.GetValueOrDefault(TagAffectedArtifactId),
            Title = meta.GetValueOrDefault(TagTitle, artifact.Name ?? string.Empty),
            Description = meta.GetValueOrDefault(TagDescription, artifact.Description ?? string.Empty),
            Priority = MappersUtils.ParseEnum<AlertPriority>(meta.GetValueOrDefault(TagPriority)),
            PriorityScore = MappersUtils.ParseDouble(meta.GetValueOrDefault(TagPriorityScore)),
            AffectedFormat = meta.GetValueOrDefault(TagAffectedFormat, string.Empty),
            CurrentVersion = meta.GetValueOrDefault(TagCurrentVersion),
            RecommendedVersion = meta.GetValueOrDefault(TagRecommendedVersion),
            SourceUrl = meta.GetValueOrDefault(TagSourceUrl, string.Empty),
            AffectedItemsCount = MappersUtils.ParseInt(meta.GetValueOrDefault(TagAffectedItemsCount)),
            AppliedStrategies = new List<string>(MappersUtils.DeserializeList(meta.GetValueOrDefault(TagAppliedStrategies))),
            StrategyScores = MappersUtils.DeserializeDictionary(meta.GetValueOrDefault(TagStrategyScores)),
            RecommendedActions = new List<string>(MappersUtils.DeserializeList(meta.GetValueOrDefault(TagRecommendedActions))),
            CreatedAt = MappersUtils.ParseDateTimeOffset(meta.GetValueOrDefault(TagCreatedAt), artifact.LastModificationDate),
            IsAcknowledged = MappersUtils.ParseBool(meta.GetValueOrDefault(TagIsAcknowledged)),
            AcknowledgedAt = MappersUtils.ParseNullableDateTimeOffset(meta.GetValueOrDefault(TagAcknowledgedAt)),
            IsDiscarded = MappersUtils.ParseBool(meta.GetValueOrDefault(TagIsDiscarded)),
            SupportedUntil = MappersUtils.ParseNullableDateTime(meta.GetValueOrDefault(TagSupportedUntil))
        };
    }

    /// <summary>
    /// Creates a new <see cref="Artifact"/> from a <see cref="PreservationAlert"/>.
    /// </summary>
    public static Artifact MapToArtifact(this PreservationAlert alert)
    {
        var artifact = new Artifact
        {
            Name = alert.Title,
            Description = alert.Description,
            LastModificationDate = alert.CreatedAt.UtcDateTime,
            // We store the original alert Id in CodeInSource for traceability, as Cod_artifact will be different for the persisted entity
            CodeInSource = alert.Id,
            // We store the affected format in VisualCode
            VisualCode = alert.AffectedFormat
        };

        // Cod_artifact is set only when the Id is numeric. Otherwise it keeps the default that
        // Artifact gives it.
        if (int.TryParse(alert.Id, out var id))
            artifact.Cod_artifact = id;

        // Metadata is built after Cod_artifact is set, because each entry is created against this
        // artifact.
        artifact.Metadatas = BuildMetadatas(alert, artifact);

        return artifact;
    }

    /// <summary>
    /// Updates an existing <see cref="Artifact"/> with data from an up-to-date <see cref="PreservationAlert"/>.
    /// </summary>
    public static void UpdateArtifactFromAlert(
        this Artifact artifact,
        PreservationAlert alert)
    {
        artifact.Name = alert.Title;
        artifact.Description = alert.Description;
        artifact.LastModificationDate = alert.CreatedAt.UtcDateTime;
        // We keep the original Cod_artifact to identify the artifact in the database
        artifact.CodeInSource = alert.Id;
        artifact.VisualCode = alert.AffectedFormat;

        // The updated metadata replaces matching tags through the merge. The tag of a nullable
        // field that is now null, such as AcknowledgedAt, is removed, so that it reads back as null.
        var updatedMetadatas = BuildMetadatas(alert, artifact);
        foreach (var cleared in artifact.Metadatas.Where(m => NullableTags.Contains(m.Tag) && updatedMetadatas.All(u => u.Tag != m.Tag)).ToList())
            artifact.Metadatas.Remove(cleared);
        // It's necessary to merge the metadatas instead of replacing them, to ensure that any additional metadata that may have been added to the artifact since its creation are preserved
        MappersUtils.MergeMetadatas(artifact, updatedMetadatas);
    }

    /// <summary>  
    /// Builds the list of <see cref="Metadata"/> entries that encode all <see cref="PreservationAlert"/>
    /// fields into the <see cref="Artifact"/> metadata collection.
    /// </summary>  
    private static List<Metadata> BuildMetadatas(PreservationAlert alert, Artifact artifact)
    {
        var metadatas = new List<Metadata>
        {
            // --- Identity ---
            MappersUtils.CreateMeta(artifact, TagCandidateId, alert.CandidateId, MetaTagValueType.String),

            // --- Classification & scoring ---
            MappersUtils.CreateMeta(artifact, TagTitle, alert.Title, MetaTagValueType.String),
            MappersUtils.CreateMeta(artifact, TagDescription, alert.Description, MetaTagValueType.String),
            MappersUtils.CreateMeta(artifact, TagPriority, alert.Priority.ToString(), MetaTagValueType.String),
            MappersUtils.CreateMeta(artifact, TagPriorityScore, MappersUtils.ToInvariantString(alert.PriorityScore), MetaTagValueType.Double),

            // --- Affected format ---
            MappersUtils.CreateMeta(artifact, TagAffectedFormat, alert.AffectedFormat, MetaTagValueType.String),
            MappersUtils.CreateMeta(artifact, TagSourceUrl, alert.SourceUrl, MetaTagValueType.String),
            MappersUtils.CreateMeta(artifact, TagAffectedItemsCount, MappersUtils.ToInvariantString(alert.AffectedItemsCount), MetaTagValueType.Integer),

            // --- Analysis details ---
            MappersUtils.CreateMeta(artifact, TagAppliedStrategies, JsonSerializer.Serialize(alert.AppliedStrategies), MetaTagValueType.String),
            MappersUtils.CreateMeta(artifact, TagStrategyScores, JsonSerializer.Serialize(alert.StrategyScores), MetaTagValueType.String),
            MappersUtils.CreateMeta(artifact, TagRecommendedActions, JsonSerializer.Serialize(alert.RecommendedActions), MetaTagValueType.String),

            // --- Timestamps & state ---
            MappersUtils.CreateMeta(artifact, TagCreatedAt, MappersUtils.ToRoundtripString(alert.CreatedAt), MetaTagValueType.Date),
            MappersUtils.CreateMeta(artifact, TagIsAcknowledged, alert.IsAcknowledged.ToString(), MetaTagValueType.Boolean),
            MappersUtils.CreateMeta(artifact, TagIsDiscarded, alert.IsDiscarded.ToString(), MetaTagValueType.Boolean)

        };

        // Nullable fields get a metadata entry only when they have a value. On read, a missing tag
        // maps back to null.
        if (alert.AffectedArtifactId is not null)
            metadatas.Add(MappersUtils.CreateMeta(artifact, TagAffectedArtifactId, alert.AffectedArtifactId, MetaTagValueType.String));

        if (alert.CurrentVersion is not null)
            metadatas.Add(MappersUtils.CreateMeta(artifact, TagCurrentVersion, alert.CurrentVersion, MetaTagValueType.String));

        if (alert.RecommendedVersion is not null)
            metadatas.Add(MappersUtils.CreateMeta(artifact, TagRecommendedVersion, alert.RecommendedVersion, MetaTagValueType.String));

        if (alert.AcknowledgedAt.HasValue)
            metadatas.Add(MappersUtils.CreateMeta(artifact, TagAcknowledgedAt, MappersUtils.ToRoundtripString(alert.AcknowledgedAt.Value), MetaTagValueType.Date));

        if (alert.SupportedUntil.HasValue)
            metadatas.Add(MappersUtils.CreateMeta(artifact, TagSupportedUntil, MappersUtils.ToRoundtripString(alert.SupportedUntil.Value), MetaTagValueType.Date));

        return metadatas;
    }
}
