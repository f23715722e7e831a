// Stand-in for an Elasticsearch server: the indices and their documents, kept in memory.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Elasticsearch.Stub;

public class DocumentStore
{
    private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, (long Sequence, JsonObject Source)>> _indices = new();
    private long _sequence;

    public bool Exists(string index) => _indices.ContainsKey(index);

    public bool Create(string index) => _indices.TryAdd(index, new ConcurrentDictionary<string, (long Sequence, JsonObject Source)>());

    public bool Delete(string index) => _indices.TryRemove(index, out _);

    /// <summary>
    /// Stores the document, creating the index on first use as Elasticsearch does; true when it is new.
    /// </summary>
    public bool Put(string index, string id, JsonObject source, out long sequence)
    {
        var documents = _indices.GetOrAdd(index, _ => new ConcurrentDictionary<string, (long Sequence, JsonObject Source)>());
        sequence = Interlocked.Increment(ref _sequence);
        var created = !documents.ContainsKey(id);
        documents[id] = (sequence, source);
        return created;
    }

    public JsonObject? Get(string index, string id)
        => _indices.TryGetValue(index, out var documents) && documents.TryGetValue(id, out var entry) ? entry.Source : null;

    /// <summary>
    /// The index names an expression names (comma-separated, '*' as wildcard). A plain name that
    /// does not exist is given back in <paramref name="missing"/>.
    /// </summary>
    public List<string> Resolve(string? expression, out string? missing)
    {
        missing = null;
        var names = new List<string>();
        if (string.IsNullOrEmpty(expression) || expression == "_all" || expression == "*")
        {
            names.AddRange(_indices.Keys);
            return names;
        }
        foreach (var part in expression.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            if (part.Contains('*'))
            {
                var pattern = new Regex("^" + Regex.Escape(part).Replace("\\*", ".*") + "$");
                names.AddRange(_indices.Keys.Where(k => pattern.IsMatch(k)));
            }
            else if (_indices.ContainsKey(part))
            {
                names.Add(part);
            }
            else
            {
                missing ??= part;
            }
        }
        return names.Distinct().ToList();
    }

    public IEnumerable<(string Index, string Id, JsonObject Source)> Documents(IEnumerable<string> indices)
    {
        foreach (var index in indices)
        {
            if (_indices.TryGetValue(index, out var documents))
            {
                foreach (var pair in documents.OrderBy(p => p.Value.Sequence))
                {
                    yield return (index, pair.Key, pair.Value.Source);
                }
            }
        }
    }
}
