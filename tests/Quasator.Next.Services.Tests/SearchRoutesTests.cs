/*
 * Exercises the search, search-record and log routes of the hosted service against the
 * Elasticsearch cluster shared through the GrantedHost collection fixture. Documents are written
 * straight into indices through the host's Elasticsearch client and refreshed at once. They are
 * then read back over HTTP by a client logged in through SessionRoutesTests.LoginAsync, so each
 * query sees the writes made just before it.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Cake.SemanticSearch.Core.Models.Documents;
using Quasator.Next.Domain.Dtos.Search;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class SearchRoutesTests
{
    private readonly GrantedHost _host;

    public SearchRoutesTests(GrantedHost host) => _host = host;

    /// <summary>
    /// Checks for 200 before parsing, so a failing route reports its status instead of a JSON parse
    /// error.
    /// </summary>
    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    private async Task IndexAsync(string index, string id, object document)
    {
        // Refresh.True makes the document searchable as soon as the call returns; without it the
        // search that follows could miss it.
        var response = await _host.Search.Provider.ElasticsearchClient.IndexAsync(document, i => i.Index(index).Id(id).Refresh(Elastic.Clients.Elasticsearch.Refresh.True));
        // DebugInformation becomes the failure message, so a rejected index call shows the
        // cluster's reason.
        Assert.True(response.IsValidResponse, response.DebugInformation);
    }

    [Fact]
    public async Task Artifacts_are_found_by_a_query_and_the_search_is_recorded()
    {
        await IndexAsync("artifacts", "REQ-1", new ArtifactDto { Id = "REQ-1", Name = "Braking distance", Description = "The train shall stop within the braking distance.", TypeInSource = "Requirement", ArtifactTypeJC = 3, ModuleId = 7 });
        await IndexAsync("artifacts", "REQ-2", new ArtifactDto { Id = "REQ-2", Name = "Door opening", Description = "Doors shall open only when the train is stopped.", TypeInSource = "Requirement", ArtifactTypeJC = 3, ModuleId = 7 });
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-s");

        // Only REQ-1 mentions braking, so exactly one hit is expected; each hit nests the indexed
        // ArtifactDto under document.artifact with camel-cased property names.
        var found = await JsonAsync(await client.PostAsJsonAsync("/searcher/search", new { text = "braking" }));
        var hit = Assert.Single(found.GetProperty("hits").EnumerateArray());
        Assert.Equal("Braking distance", hit.GetProperty("document").GetProperty("artifact").GetProperty("name").GetString());

        // A term found in neither document gives an empty hits array rather than an error, and
        // this search becomes the newest record.
        var none = await JsonAsync(await client.PostAsJsonAsync("/searcher/search", new { text = "pantograph" }));
        Assert.Empty(none.GetProperty("hits").EnumerateArray());

        // Each search of the user is kept in "artifacts-record", newest first.
        await _host.Search.Provider.ElasticsearchClient.Indices.RefreshAsync("artifacts-record");
        var records = await JsonAsync(await client.GetAsync("/searchRecord/getSearchRecords"));
        // Take(2) keeps only this test's two searches, since earlier searches by the same user
        // sort after them.
        Assert.Equal(new[] { "pantograph", "braking" }, records.EnumerateArray().Select(r => r.GetProperty("searchRequest").GetProperty("text").GetString()).Take(2));
        // Every returned record carries the logged-in user's name, so the route lists only that
        // user's searches.
        Assert.All(records.EnumerateArray(), r => Assert.Equal("alice", r.GetProperty("userName").GetString()));
    }

    [Fact]
    public async Task Search_requests_are_checked_and_id_lookups_miss_with_404()
    {
        var client = await SessionRoutesTests.LoginAsync(_host, "bob", "device-s");
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync("/searcher/search", new { })).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/searcher/search/id?id=NOPE-1")).StatusCode);
        Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/searcher/check")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await _host.CreateClient().PostAsJsonAsync("/searcher/search", new { text = "braking" })).StatusCode);
    }

    [Fact]
    public async Task Logs_are_read_from_the_log_index_and_from_the_service_log_files()
    {
        // A fresh log entry goes into a batch-logs index, which /log/getElasticLogs is expected to
        // read.
        await IndexAsync("batch-logs-2026.12", "1", new LogDocument { Timestamp = DateTime.UtcNow, Level = "Information", Message = "Indexation of module 7 finished" });
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-l");

        var logs = await JsonAsync(await client.GetAsync("/log/getElasticLogs"));
        Assert.Contains(logs.EnumerateArray(), l => l.GetProperty("message").GetString() == "Indexation of module 7 finished");

        // The service writes its log file under Fabrikam Labs/SES Next/<site>/ (the site is the machine name
        // here, as for every run of the service on this machine); /log reads it back.
        string text = string.Empty;
        // The file log may show the request late, so the test polls up to 50 times at 100 ms,
        // about five seconds, until the earlier /log/getElasticLogs call appears.
        for (var i = 0; i < 50 && !text.Contains("/log/getElasticLogs"); i++)
        {
            await Task.Delay(100);
            var files = await JsonAsync(await client.GetAsync("/log/getLogsByDateRange"));
            // The route returns a JSON object whose property values are file texts; joining them
            // lets one Contains cover every file.
            text = string.Concat(files.EnumerateObject().Select(f => f.Value.GetString()));
        }
        Assert.Contains("/log/getElasticLogs", text);
    }
}
