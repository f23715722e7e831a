using System.Text.Json.Serialization;

// The log reader of 001 and the /log route of 014 both see this type through the search DTO namespace.
namespace Quasator.Next.Domain.Dtos.Search;

/// <summary>
/// One entry of a batch log index: when it was written, its level and its text.
/// </summary>
public class LogDocument
{
    [JsonPropertyName("@timestamp")]
    public DateTime Timestamp { get; set; }

    [JsonPropertyName("level")]
    public string? Level { get; set; }

    [JsonPropertyName("message")]
    public string? Message { get; set; }
}
