/*
 * Checks the scraper, watcher profile and alert routes. Scrapers and profiles are created and read
 * back over HTTP. Alerts are stored directly through AlertRepository on an AppDbContext from
 * Context, then listed, discarded and resolved over HTTP.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Cake.PreservationWatch.Infrastructure.Repositories;
using Infrastructure.Data;
using Infrastructure.RepositoryImplementation.Artifacts;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using MySqlConnector;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class PreservationRoutesTests
{
    private readonly GrantedHost _host;

    public PreservationRoutesTests(GrantedHost host) => _host = host;

    /// <summary>
    /// Adds the EN language row only when it is absent, then builds a context on its own connection
    /// string; the caller disposes the context.
    /// </summary>
    private static AppDbContext Context()
    {
        var connection = $"Server={TestDatabase.Server};Database={TestDatabase.Name};User={TestDatabase.User};Password={TestDatabase.Password}";
        using (var sql = new MySqlConnection(connection))
        {
            sql.Open();
            using var insert = new MySqlCommand("INSERT INTO languages (Initial, Name) SELECT 'EN', 'English' WHERE NOT EXISTS (SELECT 1 FROM languages WHERE Initial = 'EN')", sql);
            insert.ExecuteNonQuery();
        }
        // The MariaDB version is given here rather than read from the server.
        return new AppDbContext(new DbContextOptionsBuilder<AppDbContext>().UseMySql(connection, ServerVersion.Parse("10.11-mariadb")).Options);
    }

    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task Scraper_and_watcher_profile_are_created_and_read()
    {
        using var context = Context();
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-w");

        // The DTO's non-nullable members are required by the model validation, so a new scraper is posted with
        // id "0" (not a stored id) and empty code.
        object Scraper(string id) => new { id, name = "FolderPages", description = "pages", version = "1.0.0", targetUrl = "file:///pages/", isEnabled = true, scrapperCode = "", auxiliaryAssemblies = new Dictionary<string, string>() };
        // The server assigns the id and returns it; the id is then used to read the scraper back
        // and to embed it in the profile.
        var scraperId = (await JsonAsync(await client.PostAsJsonAsync("/Scraper", Scraper("0")))).GetProperty("id").GetString()!;
        Assert.Equal("FolderPages", (await JsonAsync(await client.GetAsync($"/Scraper/{scraperId}"))).GetProperty("name").GetString());

        // The profile embeds the stored scraper whole, built by the same Scraper function with the
        // returned id.
        var profile = await JsonAsync(await client.PostAsJsonAsync("/WatcherProfile", new
        {
            name = "Archive formats",
            description = "TIFF holdings",
            formatsMonitorized = new[] { new { name = "TIFF", version = "6.0", metadataType = "Format" } },
            scrapers = new[] { Scraper(scraperId) }
        }));
        // Reading by the returned id shows that the name, the scraper and the monitored format
        // were stored with the profile.
        var read = await JsonAsync(await client.GetAsync($"/WatcherProfile/{profile.GetProperty("id").GetString()}"));
        Assert.Equal("Archive formats", read.GetProperty("name").GetString());
        Assert.Equal("FolderPages", read.GetProperty("scrapers")[0].GetProperty("name").GetString());
        Assert.Equal("TIFF", read.GetProperty("formatsMonitorized")[0].GetProperty("name").GetString());
    }

    [Fact]
    public async Task Alerts_are_listed_discarded_and_resolved()
    {
        using var context = Context();
        var repository = new AlertRepository(context, new ArtifactTypeRepository(context), NullLogger<AlertRepository>.Instance);
        // The test takes the result in input order with its ids: stored[0] is the TIFF alert and
        // stored[1] the PDF one.
        var stored = await repository.SaveBatchAsync(
        [
            new PreservationAlert { Title = "[HIGH] Obsolescence detected: TIFF", AffectedFormat = "TIFF", Priority = AlertPriority.High, PriorityScore = 71.7 },
            new PreservationAlert { Title = "[MEDIUM] Obsolescence detected: PDF", AffectedFormat = "PDF", Priority = AlertPriority.Medium, PriorityScore = 55 }
        ]);
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-x");
        // This is read after seeding and before any change, so alerts from other runs cancel out
        // of the final count, which falls by 2 only if both seeded alerts were pending.
        var pendingBefore = (await JsonAsync(await client.GetAsync("/alerts/pending/count"))).GetInt32();

        var page = await JsonAsync(await client.GetAsync("/alerts?status=Pending&sortBy=Priority"));
        Assert.Contains(page.GetProperty("items").EnumerateArray(), a => a.GetProperty("id").GetString() == stored[0].Id);

        // Discard needs no body, while resolve sends its resolution text as a JSON string; both
        // answer true.
        Assert.True((await JsonAsync(await client.PatchAsync($"/alerts/{stored[0].Id}/discard", null))).GetBoolean());
        Assert.True((await JsonAsync(await client.PatchAsync($"/alerts/{stored[1].Id}/resolve", JsonContent.Create("Migrate to PDF/A")))).GetBoolean());

        Assert.Equal(pendingBefore - 2, (await JsonAsync(await client.GetAsync("/alerts/pending/count"))).GetInt32());
        // The resolved alert is listed under status Acknowledged.
        var resolved = await JsonAsync(await client.GetAsync("/alerts?status=Acknowledged"));
        Assert.Contains(resolved.GetProperty("items").EnumerateArray(), a => a.GetProperty("id").GetString() == stored[1].Id);
        // An unknown status value is refused with 400, and a client without a session gets 401.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/alerts?status=Closed")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await _host.CreateClient().GetAsync("/alerts")).StatusCode);
    }
}
