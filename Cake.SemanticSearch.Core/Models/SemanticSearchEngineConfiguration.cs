namespace Cake.SemanticSearch.Core.Models;

/// <summary>
/// The search server a repository names; Success is false when it names none.
/// </summary>
public class SemanticSearchEngineConfiguration
{
    public bool Success { get; set; }
    public string Server { get; set; } = string.Empty;
    public int Port { get; set; }
    public string IndexName { get; set; } = string.Empty;
    public string User { get; set; } = string.Empty;
    public string Password { get; set; } = string.Empty;
}
