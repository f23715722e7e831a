/*
 * Reads the file and saves each scraper through IScraperRepository, collecting the ids the
 * repository returns. It then saves a copy of the profile whose ScraperPluginIds are those ids.
 * Returns 0 on success and 1 when the file cannot be read or the profile is not stored, writing
 * errors to standard error.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Microsoft.Extensions.DependencyInjection;

namespace Cake.PreservationWatch.Worker;

/// <summary>
/// Stores the scrapers and the watch profile of a JSON file ({ "scrapers": [...], "profile": {...} }) through
/// the repositories; the profile watches the scrapers stored with it. Prints the ids to use as "Watch:ProfileId".
/// </summary>
public static class ProfileImport
{
    /// <summary>
    /// The web defaults read camelCase property names case-insensitively, and the converter lets
    /// enums be given by name.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() }
    };

    public static async Task<int> RunAsync(IServiceProvider services, string path)
    {
        string json;
        // FileNotFoundException and DirectoryNotFoundException derive from IOException, so a
        // missing file returns 1. Other exceptions, such as UnauthorizedAccessException, are not
        // caught.
        try
        {
            json = await File.ReadAllTextAsync(path);
        }
        catch (IOException ex)
        {
            Console.Error.WriteLine($"The profile file was not read: {ex.Message}");
            return 1;
        }

        using var scope = services.CreateScope();
        var scraperRepository = scope.ServiceProvider.GetRequiredService<IScraperRepository>();
        var profileRepository = scope.ServiceProvider.GetRequiredService<IWatchProfileRepository>();

        // Parse and GetProperty throw on malformed JSON or on a missing "scrapers" or "profile"
        // key, and nothing here catches that.
        using var document = JsonDocument.Parse(json);
        var scraperIds = new List<string>();
        foreach (var element in document.RootElement.GetProperty("scrapers").EnumerateArray())
        {
            // The id is taken from the saved result, so ids assigned by the repository are the
            // ones the profile ends up watching.
            var scraper = await scraperRepository.SaveScraperAsync(element.Deserialize<ScraperPlugin>(JsonOptions)!);
            scraperIds.Add(scraper.Id);
            Console.WriteLine($"Scraper {scraper.Id}: {scraper.Name}");
        }

        var profile = document.RootElement.GetProperty("profile").Deserialize<WatchProfile>(JsonOptions)!;
        // A new WatchProfile is built so that any ScraperPluginIds in the file are replaced by the
        // ids just saved; all other fields are carried over.
        var saved = await profileRepository.SaveWatchProfileAsync(new WatchProfile
        {
            Id = profile.Id,
            Name = profile.Name,
            Description = profile.Description,
            TechnologicalArtifacts = profile.TechnologicalArtifacts,
            ScraperPluginIds = scraperIds,
            NotificationConfig = profile.NotificationConfig,
            StrategyConfigs = profile.StrategyConfigs
        });

        if (saved is null)
        {
            Console.Error.WriteLine("The profile was not stored.");
            return 1;
        }

        Console.WriteLine($"Profile {saved.Id}: {saved.Name}");
        return 0;
    }
}
