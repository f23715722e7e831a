using Cake.Engine;

namespace Cake.SemanticSearch.Core.Models;

/// <summary>
/// The engine (and, with Cake.Indexer, the indexer) that turn search texts into the terms the index is searched with.
/// </summary>
public class SemanticSearchParameters
{
    public CAKEEngine? Engine { get; set; }
}
