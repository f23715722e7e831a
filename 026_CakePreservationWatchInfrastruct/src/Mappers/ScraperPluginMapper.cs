/*
 * Converts between ScraperPlugin and the generic Artifact, storing Version, TargetUrl and
 * IsEnabled as three metadata tags. MapToArtifact builds a new artifact with these rows for
 * insertion. UpdateArtifactFromScraper overwrites an existing artifact and merges the rows by tag.
 * MapToScraperPlugin reads the rows back through the MappersUtils parsers.
 */
using Cake.PreservationWatch.Core.Entities;
using Domain.Model.Cake;
using System.Globalization;

namespace Cake.PreservationWatch.Infrastructure.Mappers;

public static class ScraperPluginMapper
{
    private const string TagVersion = "Version";
    private const string TagTargetUrl = "TargetUrl";
    private const string TagIsEnabled = "IsEnabled";

    public static ScraperPlugin MapToScraperPlugin(this Artifact artifact)
    {
        var meta = artifact.Metadatas.ToMetaDictionary();
        // Id is the artifact key as text, so an unsaved artifact reads as "0". A missing IsEnabled
        // tag passes null to ParseBool, which yields false.
        return new ScraperPlugin
        {
            Id = artifact.Cod_artifact.ToString(CultureInfo.InvariantCulture),
            Name = artifact.Name ?? string.Empty,
            Description = artifact.Description ?? string.Empty,
            Version = meta.GetValueOrDefault(TagVersion) ?? string.Empty,
            TargetUrl = meta.GetValueOrDefault(TagTargetUrl) ?? string.Empty,
            IsEnabled = MappersUtils.ParseBool(meta.GetValueOrDefault(TagIsEnabled)!)
        };
    }

    public static Artifact MapToArtifact(this ScraperPlugin scraper)
    {
        var artifact = new Artifact
        {
            Name = scraper.Name,
            Description = scraper.Description,
            LastModificationDate = DateTime.UtcNow,
            CodeInSource = scraper.Id
        };

        // A non-numeric Id leaves Cod_artifact at its default, so CreateMeta gives the rows a null
        // ArtifactId. CodeInSource keeps the Id text in either case.
        if (int.TryParse(scraper.Id, out var cod))
            artifact.Cod_artifact = cod;

        artifact.Metadatas = BuildMetadatas(scraper, artifact);
        return artifact;
    }

    public static void UpdateArtifactFromScraper(this Artifact artifact, ScraperPlugin scraper)
    {
        artifact.Name = scraper.Name;
        artifact.Description = scraper.Description;
        artifact.LastModificationDate = DateTime.UtcNow;
        artifact.CodeInSource = scraper.Id;

        // The rows are built against this artifact. New tags are attached to it, while existing
        // tags only receive the new value and value type.
        var incoming = BuildMetadatas(scraper, artifact);
        artifact.MergeMetadatas(incoming);
    }

    private static List<Metadata> BuildMetadatas(ScraperPlugin scraper, Artifact artifact)
    {
        // IsEnabled is stored as bool.ToString(), that is "True" or "False", which ParseBool reads
        // back case-insensitively.
        return new List<Metadata>
        {
            MappersUtils.CreateMeta(artifact, TagVersion, scraper.Version, MetaTagValueType.String),
            MappersUtils.CreateMeta(artifact, TagTargetUrl, scraper.TargetUrl, MetaTagValueType.String),
            MappersUtils.CreateMeta(artifact, TagIsEnabled, scraper.IsEnabled.ToString(), MetaTagValueType.Boolean),
        };
    }
}
