namespace Cake.SemanticSearch.Core.Models;

/// <summary>
/// Whether the search server answered, and why not when it did not.
/// </summary>
public class ConnectionCheckResult
{
    public bool IsConnected { get; set; }
    public string FailureReason { get; set; } = string.Empty;
}
