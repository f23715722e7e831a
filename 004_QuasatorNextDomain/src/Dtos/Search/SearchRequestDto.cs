namespace Quasator.Next.Domain.Dtos.Search;

/// <summary>
/// Request object for a search
/// </summary>
public class SearchRequestDto
{
    /// <summary>
    /// Text to search for
    /// </summary>
    public string Text { get; set; }
    
    /// <summary>
    /// Advanced search options
    /// </summary>
    public AdvancedSearchState AdvancedSearchState { get; set; }
}
