namespace Cake.SemanticSearch.Core.Models.SearchConfiguration;

/// <summary>
/// One document found by a search, with its score and the passages that matched.
/// </summary>
public class SearchHit<T>
{
    public T? Document { get; set; }
    public double? Score { get; set; }
    public string? Id { get; set; }
    public Dictionary<string, List<string>>? Highlights { get; set; }
    public string? Explainability { get; set; }
}
