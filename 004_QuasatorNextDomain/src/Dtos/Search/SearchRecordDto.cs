namespace Quasator.Next.Domain.Dtos.Search;

/// <summary>
/// Represents a persisted semantic-search record.
/// </summary>
public class SearchRecordDto
{
    /// <summary>
    /// Gets or sets the username of the authenticated actor.
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// Gets or sets the UTC timestamp when the search was executed.
    /// </summary>
    public DateTime SearchDate { get; set; }

    /// <summary>
    /// Gets or sets the original search request.
    /// </summary>
    public SearchRequestDto SearchRequest { get; set; }
}
