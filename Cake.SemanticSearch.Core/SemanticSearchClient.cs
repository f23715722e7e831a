using Cake.SemanticSearch.Core.Models;
using Cake.SemanticSearch.Core.Providers.ElasticProvider;

namespace Cake.SemanticSearch.Core;

/// <summary>
/// Searches the artifacts index of a provider with the terms of the given engine and indexer.
/// </summary>
public class SemanticSearchClient
{
    public ElasticProvider Provider { get; }
    public SemanticSearchParameters? Parameters { get; }

    public SemanticSearchClient(ElasticProvider provider, SemanticSearchParameters? parameters)
    {
        Provider = provider;
        Parameters = parameters;
    }
}
