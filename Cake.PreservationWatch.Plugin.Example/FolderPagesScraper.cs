/*
 * Implements a scraper plug-in over local files. InitializeAsync stores the artifacts to look for.
 * ScrapeAsync then reads each page and keeps it only if its body names one of them, returning
 * ScrapedData whose sources are file URIs. Calls must come in that order for filtering to apply:
 * before InitializeAsync the artifact set is empty, and every page is returned.
 */
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;

namespace Cake.PreservationWatch.Plugin.Example;

/// <summary>
/// Scrapes the text pages (*.txt) of the "pages" folder beside the plug-in: the first line of a page is its
/// title, the rest its content. Only pages that name one of the monitored artifacts are returned.
/// </summary>
public sealed class FolderPagesScraper : IScraperPlugin
{
    /// <summary>
    /// Empty until InitializeAsync runs, and an empty set switches the name filter off.
    /// </summary>
    private IReadOnlyCollection<TechnologicalArtifact> _artifacts = [];

    public string Id => "example-folder-pages";

    public string Name => "Folder pages";

    public string Description => "Scrapes the text pages of the plug-in's pages folder.";

    public string Version => "1.0.0";

    /// <summary>
    /// The trailing separator makes the file URI name the folder itself, with a closing slash.
    /// </summary>
    public string TargetUrl => new Uri(PagesFolder + Path.DirectorySeparatorChar).AbsoluteUri;

    public bool IsEnabled => true;

    /// <summary>
    /// Resolved on every access from the assembly's location. If GetDirectoryName gives null,
    /// Path.Combine with an empty string leaves the relative path "pages".
    /// </summary>
    private static string PagesFolder =>
        Path.Combine(Path.GetDirectoryName(typeof(FolderPagesScraper).Assembly.Location) ?? string.Empty, "pages");

    public Task InitializeAsync(IReadOnlyCollection<TechnologicalArtifact> artifactsToSearch, CancellationToken cancellationToken = default)
    {
        _artifacts = artifactsToSearch ?? [];
        return Task.CompletedTask;
    }

    public Task<bool> ValidateConfigurationAsync(CancellationToken cancellationToken = default)
        => Task.FromResult(Directory.Exists(PagesFolder));

    public async Task<IReadOnlyList<ScrapedData>> ScrapeAsync(CancellationToken cancellationToken = default)
    {
        var results = new List<ScrapedData>();
        // A missing folder yields an empty list rather than an error. ValidateConfigurationAsync
        // reports the same existence check.
        if (!Directory.Exists(PagesFolder))
        {
            return results;
        }

        // Ordinal ordering by path keeps the result order stable and independent of culture.
        foreach (var file in Directory.GetFiles(PagesFolder, "*.txt").OrderBy(f => f, StringComparer.Ordinal))
        {
            var lines = await File.ReadAllLinesAsync(file, cancellationToken);
            // Only the lines after the first are searched, so a name that appears only in the
            // title does not select the page.
            var content = string.Join(Environment.NewLine, lines.Skip(1));
            // This is a case-insensitive substring test, so an artifact named "PDF" matches
            // "pdf/a" in the body.
            var named = _artifacts.Where(a => content.Contains(a.Name, StringComparison.OrdinalIgnoreCase)).ToList();
            // Skipped only when artifacts exist and none is named. With no artifacts every page
            // passes, with empty Keywords and AffectedElements.
            if (_artifacts.Count > 0 && named.Count == 0)
            {
                continue;
            }

            // An empty file gives an empty title and empty content.
            results.Add(new ScrapedData
            {
                Content = content,
                SourceUrl = new Uri(file).AbsoluteUri,
                ScraperName = Name,
                Metadata = new Dictionary<string, string> { ["title"] = lines.FirstOrDefault() ?? string.Empty },
                Keywords = named.Select(a => a.Name).ToList(),
                AffectedElements = string.Join(", ", named.Select(a => a.FormatVersion))
            });
        }

        return results;
    }
}
