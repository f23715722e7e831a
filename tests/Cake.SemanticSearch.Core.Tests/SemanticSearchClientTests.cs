/*
 * Tests the search client against the fixture's server. CheckConnectionAsync reports a connection
 * when a server answers, and gives a failure reason when none does. The other tests use the
 * provider's ElasticsearchClient directly. They index documents into indices other than
 * "artifacts", so the artifact searches that share the fixture are not disturbed.
 */
using Cake.SemanticSearch.Core.Providers.ElasticProvider;
using Elastic.Clients.Elasticsearch;
using Quasator.Next.Domain.Dtos.Search;

namespace Cake.SemanticSearch.Core.Tests;

public class SemanticSearchClientTests : IClassFixture<ElasticsearchFixture>
{
    private readonly ElasticsearchFixture _fixture;

    public SemanticSearchClientTests(ElasticsearchFixture fixture) => _fixture = fixture;

    [Fact]
    public async Task TheConnectionCheckTellsWhetherTheServerAnswers()
    {
        Assert.True((await _fixture.Client.CheckConnectionAsync()).IsConnected);

        // Empty credentials and an address where the test expects no server make the check fail.
        var closed = new SemanticSearchClient(new ElasticProvider("http://127.0.0.1:9", "artifacts", "", ""), null);
        var result = await closed.CheckConnectionAsync();
        Assert.False(result.IsConnected);
        // A failed check also carries a non-empty reason.
        Assert.NotEmpty(result.FailureReason);
    }

    [Fact]
    public async Task SearchRecordsAreStoredAndListedForTheirUserNewestFirst()
    {
        // The calls 001's SearchRecordManager makes: index into "<index>-record", then the user's
        // records by an exact match on the user name, newest first.
        var client = _fixture.Client.Provider.ElasticsearchClient;
        var index = _fixture.Client.Provider.IndexName + "-record";
        // Three records are indexed: two for one user on days 1 and 3, and one for another user on
        // day 2.
        foreach (var (user, day) in new[] { ("ana", 1), ("bob", 2), ("ana", 3) })
        {
            await client.IndexAsync(new SearchRecordDto { UserName = user, SearchDate = new DateTime(2026, 12, day), SearchRequest = new SearchRequestDto { Text = "q" + day } }, i => i.Index(index));
        }

        // The term query on the "keyword" sub-field matches the user name exactly. Sorting on
        // searchDate descending puts day 3 before day 1. Size 100 lifts the default page size of
        // 10.
        var response = await client.SearchAsync<SearchRecordDto>(s => s
            .Indices(index)
            .Size(100)
            .Query(q => q.Term(t => t.Field(f => f.UserName.Suffix("keyword")).Value("ana")))
            .Sort(new List<SortOptions> { new SortOptions { Field = new FieldSort(new Field("searchDate")) { Order = SortOrder.Desc } } }));

        // The other user's day 2 record is excluded, which leaves "q3" then "q1".
        Assert.Equal(new[] { "q3", "q1" }, response.Hits.Select(h => h.Source!.SearchRequest.Text));
    }

    [Fact]
    public async Task LogDocumentsAreReadFromEveryIndexOfTheLogName()
    {
        // The call 001's LogManager makes: every index matching "<log name>-*".
        var client = _fixture.Client.Provider.ElasticsearchClient;
        // The two log documents go to two indices whose names differ only in the suffix after
        // "batch-logs-".
        await client.IndexAsync(new LogDocument { Timestamp = new DateTime(2026, 12, 13, 8, 0, 0, DateTimeKind.Utc), Level = "Information", Message = "Batch started" }, i => i.Index("batch-logs-2026.12.13"));
        await client.IndexAsync(new LogDocument { Timestamp = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc), Level = "Error", Message = "Batch failed" }, i => i.Index("batch-logs-2026.12.14"));

        // The "batch-logs-*" wildcard covers both indices in one search.
        var response = await client.SearchAsync<LogDocument>(s => s.Indices("batch-logs-*").Size(1000));

        Assert.True(response.IsValidResponse);
        // The hit order across indices is not relied on, so the messages are sorted before
        // comparing.
        Assert.Equal(new[] { "Batch failed", "Batch started" }, response.Documents.Select(d => d.Message).OrderBy(m => m));
        // The Timestamp survives the round trip, so the error document still reports day 14.
        Assert.Contains(response.Documents, d => d.Level == "Error" && d.Timestamp.Day == 14);
    }
}
