using Cake.SemanticSearch.Core.Models;
using Cake.SemanticSearch.Core.Providers.ElasticProvider;
using Cake.SemanticSearch.Core.SemanticSearchProgram;

namespace Cake.SemanticSearch.Core;

/// <summary>
/// Searches the artifacts index of a provider with the terms of the given engine and indexer.
/// </summary>
public class SemanticSearchClient
{
    public ElasticProvider Provider { get; }
    public SemanticSearchParameters? Parameters { get; }
    public SemanticSearcher SemanticSearcher { get; }

    public SemanticSearchClient(ElasticProvider provider, SemanticSearchParameters? parameters)
    {
        Provider = provider;
        Parameters = parameters;
        SemanticSearcher = new SemanticSearcher(provider, EnrichmentTerms);
    }

    /// <summary>
    /// Whether the search server answers a ping.
    /// </summary>
    public async Task<ConnectionCheckResult> CheckConnectionAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            var response = await Provider.ElasticsearchClient.PingAsync(cancellationToken);
            return response.IsValidResponse
                ? new ConnectionCheckResult { IsConnected = true }
                : new ConnectionCheckResult { FailureReason = response.ApiCallDetails?.OriginalException?.Message ?? "The search server did not answer." };
        }
        catch (Exception ex)
        {
            return new ConnectionCheckResult { FailureReason = ex.Message };
        }
    }

    /// <summary>
    /// The vocabulary terms the indexer normalises the words of the text to, and the semantic
    /// clusters of those terms; none without an indexer.
    /// </summary>
    private IEnumerable<string> EnrichmentTerms(string text)
    {
        var terms = new List<string>();
        var indexer = Parameters?.Indexer;
        if (indexer is null)
        {
            return terms;
        }
        foreach (var word in text.Split(new[] { ' ', '\t', ',', ';', '.', ':' }, StringSplitOptions.RemoveEmptyEntries))
        {
            foreach (var term in indexer.NormalizeWord(word))
            {
                terms.Add(term.Name);
                if (term.Clusters is not null)
                {
                    terms.AddRange(term.Clusters.Select(c => c.Name));
                }
            }
        }
        return terms;
    }
}
