/*
 * Builds an Elasticsearch bool query from a SearchConfiguration and maps the response into a
 * SearchResult. Text and description become must clauses. Enrichment terms from the injected
 * function become should clauses that only raise scores. Types, modules, properties and dates
 * become filter clauses that restrict results without scoring. SimilarId first looks up that
 * artifact's name and description, searches with them, and excludes the artifact itself.
 */
using Cake.SemanticSearch.Core.Models.SearchConfiguration;
using Cake.SemanticSearch.Core.Providers.ElasticProvider;
using Elastic.Clients.Elasticsearch;
using Elastic.Clients.Elasticsearch.QueryDsl;

namespace Cake.SemanticSearch.Core.SemanticSearchProgram;

/// <summary>
/// Runs a search configuration against the artifacts index of a provider.
/// </summary>
public class SemanticSearcher
{
    /// <summary>
    /// The artifact fields a text is searched in when the configuration names none.
    /// </summary>
    private static readonly string[] DefaultFields = { "name", "description", "codeInSource", "typeInSource", "moduleName" };

    private readonly ElasticProvider _provider;
    /// <summary>
    /// Maps the search text to extra terms. It is called only when enrichment is on and the text is
    /// not blank.
    /// </summary>
    private readonly Func<string, IEnumerable<string>> _enrich;

    public SemanticSearcher(ElasticProvider provider, Func<string, IEnumerable<string>> enrich)
    {
        _provider = provider;
        _enrich = enrich;
    }

    /// <summary>
    /// An empty text with no filters finds every document, up to Size. The text is searched in the
    /// configured fields (with their boosts) and, with enrichment, so are the engine's terms for it.
    /// </summary>
    public async Task<SearchResult<T>> SearchAsync<T>(SearchConfiguration configuration, CancellationToken cancellationToken = default)
    {
        var client = _provider.ElasticsearchClient;
        var must = new List<Query>();
        var should = new List<Query>();
        var filter = new List<Query>();

        if (!string.IsNullOrWhiteSpace(configuration.Text))
        {
            must.Add(TextQuery(configuration, configuration.Text));
            if (configuration.UseSemanticEnrichment)
            {
                // Blank and duplicate terms are dropped. As should clauses beside a must, they add
                // to the score, but a document does not need to match them.
                foreach (var term in _enrich(configuration.Text).Where(t => !string.IsNullOrWhiteSpace(t)).Distinct())
                {
                    should.Add(TextQuery(configuration, term));
                }
            }
        }
        if (!string.IsNullOrWhiteSpace(configuration.Description))
        {
            // The description is matched on the description field alone, without boosts or
            // fuzziness.
            must.Add(new MatchQuery { Field = "description", Query = configuration.Description });
        }
        // If no artifact has that code, nothing is added and the search runs as though SimilarId
        // were unset.
        if (configuration.SimilarId is int similarId)
        {
            var similar = await SimilarTextAsync(client, similarId.ToString(), cancellationToken);
            if (similar is not null)
            {
                must.Add(TextQuery(configuration, similar));
                // The must_not sits inside a filter, so the source artifact is left out without
                // affecting scores.
                filter.Add(new BoolQuery { MustNot = new List<Query> { new TermQuery { Field = "codeInSource", Value = similarId.ToString() } } });
            }
        }
        // The ?.Length > 0 test is false for null, so a null array and an empty array both skip
        // the filter.
        if (configuration.Types?.Length > 0)
        {
            filter.Add(new TermsQuery { Field = "typeInSource", Terms = new TermsQueryField(configuration.Types.Select(t => FieldValue.String(t)).ToArray()) });
        }
        if (configuration.ModulesToSearch?.Length > 0)
        {
            filter.Add(new TermsQuery { Field = "moduleId", Terms = new TermsQueryField(configuration.ModulesToSearch.Select(m => FieldValue.Long(m)).ToArray()) });
        }
        // Entries with a null value are skipped; every other entry must match its field exactly.
        foreach (var property in configuration.PropertiesFilters.Where(p => p.Value is not null))
        {
            filter.Add(new TermQuery { Field = property.Key, Value = property.Value! });
        }
        // Either date alone is enough to add the range; a missing bound leaves that side open.
        if (configuration.FromDate is not null || configuration.ToDate is not null)
        {
            filter.Add(new DateRangeQuery { Field = "modificationDate", Gte = configuration.FromDate, Lte = configuration.ToDate });
        }

        // With no clauses at all a match_all is sent. For example, blank text with no filters and
        // Size 10 returns the first 10 documents of the index.
        Query query = must.Count + should.Count + filter.Count == 0
            ? new MatchAllQuery()
            : new BoolQuery { Must = must, Should = should, Filter = filter };
        // TrackHits(true) makes Total an exact count rather than stopping at Elasticsearch's
        // default limit of 10,000.
        var request = new SearchRequest(_provider.IndexName)
        {
            Query = query,
            Size = configuration.Size,
            TrackTotalHits = new Elastic.Clients.Elasticsearch.Core.Search.TrackHits(true),
        };
        var response = await client.SearchAsync<T>(request, cancellationToken);
        var result = new SearchResult<T> { Elapsed = response.Took, Total = response.Total };
        // Highlights and Explainability stay null when a hit carries none.
        foreach (var hit in response.Hits)
        {
            result.Hits.Add(new SearchHit<T>
            {
                Document = hit.Source,
                Score = hit.Score,
                Id = hit.Id,
                Highlights = hit.Highlight?.ToDictionary(h => h.Key, h => h.Value.ToList()),
                Explainability = hit.Explanation?.Description,
            });
        }
        return result;
    }

    private Query TextQuery(SearchConfiguration configuration, string text)
    {
        // Example: with no configured fields and FieldBoosts {name: 2.5}, the fields are name^2.5,
        // description, codeInSource, typeInSource and moduleName.
        var fields = configuration.Fields?.Length > 0 ? configuration.Fields : DefaultFields;
        var weighted = fields
            .Select(f => configuration.FieldBoosts.TryGetValue(f, out var boost) ? f + "^" + boost.ToString(System.Globalization.CultureInfo.InvariantCulture) : f)
            .ToArray();
        var query = new MultiMatchQuery { Query = text, Fields = Fields.FromStrings(weighted) };
        if (configuration.UseFuzziness)
        {
            // A blank FuzzinessValues falls back to AUTO, which sets the allowed edit distance by
            // term length.
            query.Fuzziness = new Fuzziness(string.IsNullOrWhiteSpace(configuration.FuzzinessValues) ? "AUTO" : configuration.FuzzinessValues);
        }
        return query;
    }

    /// <summary>
    /// The name and description of the artifact with the given code, to search for others like it;
    /// null when there is no such artifact.
    /// </summary>
    private async Task<string?> SimilarTextAsync(ElasticsearchClient client, string code, CancellationToken cancellationToken)
    {
        // An exact term lookup on codeInSource; Size 1 keeps only the first match.
        var response = await client.SearchAsync<Models.Documents.ArtifactDto>(new SearchRequest(_provider.IndexName)
        {
            Query = new TermQuery { Field = "codeInSource", Value = code },
            Size = 1,
        }, cancellationToken);
        var artifact = response.Documents.FirstOrDefault();
        // Trim removes the joining space when one part is empty. For example, name "Parser" with a
        // null description gives "Parser".
        return artifact is null ? null : (artifact.Name + " " + artifact.Description).Trim();
    }
}
