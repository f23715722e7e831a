/*
 * Converts between WatchProfile and the generic Artifact by storing the profile's lists and
 * configuration objects as JSON text in four metadata tags. On write, BuildMetadatas serializes
 * each field, and the rows are either attached to a new artifact or merged by tag into an existing
 * one. On read, each tag is looked up and deserialized. Every deserializer returns an empty list
 * or null instead of throwing when the JSON is absent or malformed.
 */
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Entities.Notifications;
using Domain.Model.Cake;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.Json;

namespace Cake.PreservationWatch.Infrastructure.Mappers;

/// <summary>
/// Mapeador entre a entidade de domínio <see cref="WatchProfile"/> e o tipo
/// dinâmico <see cref="Artifact"/>.
///
/// Codifica o perfil como Metadatas no Artifact — sem qualquer alteração ao
/// schema Cake. Este mapeador é o único ponto de conhecimento do formato
/// de armazenamento por metadados para esta entidade.
/// </summary>
public static class WatchProfileMapper
{
    // ── Chaves das tags de metadados ──────────────────────────────────────────

    private const string TagScrapersUsed = "ScraperLinked";
    private const string TagTechnologicalArtifacts = "TechnologicalArtifactsLinked";
    private const string TagNotificationConfig = "NotificationConfig";
    private const string TagPriorizationAlgorithmConfig = "PriorizationAlgorithmConfig";

    // ── Artifact ↔ WatchProfile ───────────────────────────────────────────────

    /// <summary>
    /// Projecta um <see cref="Artifact"/> para um <see cref="WatchProfile"/> de domínio.
    /// </summary>
    public static WatchProfile MapToWatchProfiler(this Artifact artifact)
    {
        var meta = artifact.Metadatas.ToMetaDictionary();

        // A missing tag yields an empty ScraperPluginIds list, empty TechnologicalArtifacts, a
        // null NotificationConfig and an empty StrategyConfigs list.
        return new WatchProfile
        {
            Id = artifact.Cod_artifact.ToString(CultureInfo.InvariantCulture),
            Name = artifact.Name ?? string.Empty,
            ScraperPluginIds =
                [.. MappersUtils.DeserializeList(meta.GetValueOrDefault(TagScrapersUsed))],
            Description = artifact.Description ?? string.Empty,
            TechnologicalArtifacts = DeserializeTechnologicalArtfactsList(
                meta.GetValueOrDefault(TagTechnologicalArtifacts)
            ),
            NotificationConfig = DeserializeNotificationConfig(
                meta.GetValueOrDefault(TagNotificationConfig)
            ),
            StrategyConfigs = DeserializeStrategyConfig(
                meta.GetValueOrDefault(TagPriorizationAlgorithmConfig)
            ),
        };
    }

    /// <summary>
    /// Cria um novo <see cref="Artifact"/> a partir de um
    /// <see cref="WatchProfile"/> de domínio.
    /// Usado na inserção inicial.
    /// </summary>
    public static Artifact MapToArtifact(this WatchProfile watchProfile)
    {
        var artifact = new Artifact
        {
            Name = watchProfile.Name,
            Description = watchProfile.Description,
            LastModificationDate = DateTime.UtcNow,
            CodeInSource = watchProfile.Id
        };

        // Only a numeric Id becomes the key. Otherwise Cod_artifact stays at its default, and the
        // rows built next get a null ArtifactId.
        if (int.TryParse(watchProfile.Id, out var cod))
            artifact.Cod_artifact = cod;

        // This must run after the key is assigned, because CreateMeta reads Cod_artifact at the
        // moment each row is built.
        artifact.Metadatas = BuildMetadatas(watchProfile, artifact);
        return artifact;
    }

    /// <summary>
    /// Atualiza um <see cref="Artifact"/> existente com os valores de um
    /// <see cref="WatchProfile"/> actualizado. Usado no upsert.
    /// </summary>
    public static void UpdateArtifactFromWatchProfile(this Artifact artifact, WatchProfile watchProfile)
    {
        artifact.Name = watchProfile.Name;
        artifact.Description = watchProfile.Description;
        artifact.LastModificationDate = DateTime.UtcNow;
        artifact.CodeInSource = watchProfile.Id;

        // Merging updates only Value and ValueType for each tag and keeps the existing rows. Tags
        // already on the artifact but not produced here stay as they are.
        var incoming = BuildMetadatas(watchProfile, artifact);
        artifact.MergeMetadatas(incoming);
    }

    // ── Metadata building ─────────────────────────────────────────────────────

    private static List<Metadata> BuildMetadatas(WatchProfile watchProfile, Artifact artifact)
    {
        // A null NotificationConfig or StrategyConfigs still produces a row, with a null Value, so
        // merging clears any previously stored value. Reading that row back gives null and an
        // empty list respectively.
        return new List<Metadata>
        {
            MappersUtils.CreateMeta(
                artifact, TagScrapersUsed,
                JsonSerializer.Serialize(watchProfile.ScraperPluginIds),
                MetaTagValueType.String),

            MappersUtils.CreateMeta(
                artifact, TagTechnologicalArtifacts,
                JsonSerializer.Serialize(watchProfile.TechnologicalArtifacts),
                MetaTagValueType.String),

            MappersUtils.CreateMeta(
                artifact, TagNotificationConfig,
                watchProfile.NotificationConfig is not null
                    ? JsonSerializer.Serialize(watchProfile.NotificationConfig)
                    : null,
                MetaTagValueType.String),

            MappersUtils.CreateMeta(
                artifact, TagPriorizationAlgorithmConfig,
                watchProfile.StrategyConfigs is not null
                    ? JsonSerializer.Serialize(watchProfile.StrategyConfigs)
                    : null,
                MetaTagValueType.String),
        };
    }

    // ── JSON Deserialization ──────────────────────────────────────────────────

    public static IReadOnlyList<TechnologicalArtifact> DeserializeTechnologicalArtfactsList(string? json)
    {
        // Default serializer options are used both here and in BuildMetadatas, so property names
        // round-trip with their exact casing. JSON written with different casing leaves those
        // properties at their defaults.
        if (string.IsNullOrWhiteSpace(json))
            return Array.Empty<TechnologicalArtifact>();

        try
        {
            // The JSON literal null gives an empty array. Any other list is wrapped read-only
            // without being copied.
            var items = JsonSerializer.Deserialize<List<TechnologicalArtifact>>(json);
            return items is null
                ? Array.Empty<TechnologicalArtifact>()
                : new ReadOnlyCollection<TechnologicalArtifact>(items);
        }
        catch
        {
            return Array.Empty<TechnologicalArtifact>();
        }
    }

    public static NotificationConfig? DeserializeNotificationConfig(string? json)
    {
        if (string.IsNullOrWhiteSpace(json))
            return null;

        try
        {
            // Blank text, the JSON literal null and any parse error all yield null, so callers
            // must handle a profile with no notification settings.
            return JsonSerializer.Deserialize<NotificationConfig>(json);
        }
        catch
        {
            return null;
        }
    }

    private static List<StrategyConfig> DeserializeStrategyConfig(string? json)
    {
        if (string.IsNullOrWhiteSpace(json))
            return new List<StrategyConfig>();

        try
        {
            // Malformed JSON, a non-array value or the literal null each give a new, mutable empty
            // list, the same as a missing tag.
            var configs = JsonSerializer.Deserialize<List<StrategyConfig>>(json);
            return configs ?? new List<StrategyConfig>();
        }
        catch
        {
            return new List<StrategyConfig>();
        }
    }
}
