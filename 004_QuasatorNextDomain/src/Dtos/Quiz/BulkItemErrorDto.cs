namespace Quasator.Next.Domain.Dtos.Quiz;

/// <summary>
/// Per-item failure reported alongside a successful partial bulk creation.
/// </summary>
public class BulkItemErrorDto
{
    /// <summary>
    /// Zero-based index of the failed item in the original request list.
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// Human-readable reason the item could not be persisted.
    /// </summary>
    public string Message { get; set; } = string.Empty;
}
