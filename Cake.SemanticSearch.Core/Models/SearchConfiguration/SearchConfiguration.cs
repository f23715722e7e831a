namespace Cake.SemanticSearch.Core.Models.SearchConfiguration;

/// <summary>
/// What a semantic search looks for: the text, the filters and how the fields are weighed.
/// </summary>
public class SearchConfiguration
{
    public string? Text { get; set; }
    public string? Description { get; set; }
    public int? SimilarId { get; set; }
    public bool UseSemanticEnrichment { get; set; }
    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }
    public string[]? Fields { get; set; }
    public Dictionary<string, double> FieldBoosts { get; set; } = new();
    public string[]? Types { get; set; }
    public Dictionary<string, string?> PropertiesFilters { get; set; } = new();
    public bool UseFuzziness { get; set; }
    public string? FuzzinessValues { get; set; }
    public int[]? ModulesToSearch { get; set; }
    public int Size { get; set; } = 10;
}
