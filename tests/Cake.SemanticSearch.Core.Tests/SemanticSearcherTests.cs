/*
 * Tests SemanticSearcher.SearchAsync with different SearchConfiguration settings against the
 * fixture's three artifacts. It covers free text ranked best first, an empty text, id, type,
 * module and date filters, fuzziness, limiting the searched fields, and similar search. Search
 * runs one configuration synchronously and checks the hit list against the reported total. It then
 * returns the hits as ArtifactDto objects for the asserts.
 */
using Cake.SemanticSearch.Core.Models.Documents;
using Cake.SemanticSearch.Core.Models.SearchConfiguration;
using Newtonsoft.Json;

namespace Cake.SemanticSearch.Core.Tests;

public class SemanticSearcherTests : IClassFixture<ElasticsearchFixture>
{
    private readonly ElasticsearchFixture _fixture;

    public SemanticSearcherTests(ElasticsearchFixture fixture) => _fixture = fixture;

    private List<ArtifactDto> Search(SearchConfiguration configuration)
    {
        // As 001's SearcherManager reads a hit: the document's JSON text into an ArtifactDto.
        var result = _fixture.Client.SemanticSearcher.SearchAsync<object>(configuration).GetAwaiter().GetResult();
        // Total equals the hit count here because every search matches fewer artifacts than its
        // Size.
        Assert.Equal(result.Total, result.Hits.Count);
        return result.Hits.Select(h => JsonConvert.DeserializeObject<ArtifactDto>(h.Document!.ToString()!)!).ToList();
    }

    [Fact]
    public void IndexedArtifactsAreFoundByAQueryBestFirst()
    {
        // REQ-1 has both words in its name and description. TC-1 has both only in its description,
        // so it ranks second. REQ-2 has neither word and is not returned.
        var found = Search(new SearchConfiguration { Text = "braking distance", Size = 10000, UseSemanticEnrichment = true });

        Assert.Equal(new[] { "REQ-1", "TC-1" }, found.Select(a => a.Id));
        Assert.Equal("Brakes", found[0].ModuleName);
        Assert.Equal(3, found[0].ArtifactTypeJC);
    }

    [Fact]
    public void AQueryWithNoMatchingWordHasNoHits()
    {
        // No artifact contains "pantograph", so the total is 0 and the hit list is empty.
        var result = _fixture.Client.SemanticSearcher.SearchAsync<object>(new SearchConfiguration { Text = "pantograph" }).GetAwaiter().GetResult();

        Assert.Equal(0, result.Total);
        Assert.Empty(result.Hits);
    }

    [Fact]
    public void AnEmptyTextFindsEveryArtifactUpToTheSize()
    {
        // An empty text matches all three artifacts. Size 1 on the next line caps the hits at one.
        Assert.Equal(3, Search(new SearchConfiguration { Text = "", Size = 200 }).Count);
        Assert.Single(_fixture.Client.SemanticSearcher.SearchAsync<object>(new SearchConfiguration { Size = 1 }).GetAwaiter().GetResult().Hits);
    }

    [Fact]
    public void AnIdPropertyFilterFindsThatArtifactOnly()
    {
        // The "id" property filter matches exactly one artifact.
        var found = Search(new SearchConfiguration { PropertiesFilters = new Dictionary<string, string?> { { "id", "TC-1" } } });

        Assert.Equal("TC-1", Assert.Single(found).Id);
    }

    [Fact]
    public void TypeModuleAndDateFiltersNarrowTheHits()
    {
        // Both REQ-1 and TC-1 match "braking", but only TC-1 has TypeInSource "TestCase".
        Assert.Equal("TC-1", Assert.Single(Search(new SearchConfiguration { Text = "braking", Types = new[] { "TestCase" } })).Id);
        // Only REQ-2 is in module 20.
        Assert.Equal("REQ-2", Assert.Single(Search(new SearchConfiguration { ModulesToSearch = new[] { 20 } })).Id);
        // Of the three modification dates, only REQ-2's lies between FromDate and ToDate.
        Assert.Equal("REQ-2", Assert.Single(Search(new SearchConfiguration { FromDate = new DateTime(2026, 4, 1), ToDate = new DateTime(2026, 6, 1, 23, 59, 59) })).Id);
    }

    [Fact]
    public void AMisspeltWordIsFoundOnlyWithFuzziness()
    {
        // "brakng" is one letter short of "braking", so an exact search finds nothing.
        Assert.Empty(Search(new SearchConfiguration { Text = "brakng" }));
        // With fuzziness "AUTO", both artifacts containing "braking" match (REQ-1 and TC-1), and
        // REQ-2 stays out.
        Assert.Equal(2, Search(new SearchConfiguration { Text = "brakng", UseFuzziness = true, FuzzinessValues = "AUTO" }).Count);
    }

    [Fact]
    public void FieldsLimitWhereTheTextIsSearched()
    {
        // "stopped" appears only in REQ-2's description, so a search limited to the name field
        // finds nothing.
        var found = Search(new SearchConfiguration { Text = "stopped", Fields = new[] { "name" } });

        Assert.Empty(found);
        // FieldBoosts is filled through an indexer in the initializer, so SearchConfiguration must
        // create the dictionary itself. The boost does not change which artifact matches.
        Assert.Equal("REQ-2", Assert.Single(Search(new SearchConfiguration { Text = "stopped", Fields = new[] { "description" }, FieldBoosts = { ["description"] = 2 } })).Id);
    }

    [Fact]
    public void ASimilarSearchFindsOtherArtifactsLikeTheGivenOne()
    {
        // REQ-1 is absent from the hits, and TC-1 ranks first.
        var found = Search(new SearchConfiguration { SimilarId = 1 });

        Assert.DoesNotContain(found, a => a.Id == "REQ-1");
        Assert.Equal("TC-1", found[0].Id);
    }
}
