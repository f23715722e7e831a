namespace Cake.SemanticSearch.Core.Models.SearchConfiguration;

/// <summary>
/// The hits of a search, how many documents matched in all and how long the search took.
/// </summary>
public class SearchResult<T>
{
    public long Elapsed { get; set; }
    public long Total { get; set; }
    public List<SearchHit<T>> Hits { get; set; } = new();
}
