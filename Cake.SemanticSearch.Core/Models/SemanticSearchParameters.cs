using Cake.Engine;

namespace Cake.SemanticSearch.Core.Models;

/// <summary>
/// The engine and indexer that turn search texts into the terms the index is searched with.
/// </summary>
public class SemanticSearchParameters
{
    public CAKEEngine? Engine { get; set; }
    public Cake.Indexer.Indexer? Indexer { get; set; }
}
