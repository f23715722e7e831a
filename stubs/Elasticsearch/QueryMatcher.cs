// Stand-in for an Elasticsearch server: evaluates the query DSL the code sends (match_all, bool, term, terms,
// match, multi_match, query_string, range, exists, ids, more_like_this) against a stored document.
// A match gives a score; no match gives null.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Elasticsearch.Stub;

public static class QueryMatcher
{
    public static double? Score(JsonNode? query, string id, JsonObject source)
    {
        if (query is not JsonObject obj || obj.Count == 0)
        {
            return 1.0;
        }
        double total = 0;
        foreach (var (kind, body) in obj)
        {
            // match_phrase is scored like match here, so the words may appear in any order, unlike
            // Elasticsearch, which needs the phrase. query_string and simple_query_string take
            // their text as plain words, with no operators or field syntax parsed.
            var score = kind switch
            {
                "match_all" => 1.0,
                "match_none" => null,
                "bool" => Bool(body as JsonObject, id, source),
                "term" => Term(body as JsonObject, source),
                "terms" => Terms(body as JsonObject, source),
                "match" or "match_phrase" => Match(body as JsonObject, source),
                "multi_match" => MultiMatch(body as JsonObject, source),
                "query_string" or "simple_query_string" or "more_like_this" => MultiMatch(body as JsonObject, source),
                "range" => Range(body as JsonObject, source),
                "exists" => Values(source, body?["field"]?.GetValue<string>() ?? string.Empty).Any() ? 1.0 : null,
                "ids" => (body?["values"] as JsonArray)?.Any(v => v?.ToString() == id) == true ? 1.0 : null,
                _ => throw new NotSupportedException("query type [" + kind + "] is not supported by the stand-in"),
            };
            if (score is null)
            {
                return null;
            }
            total += score.Value * Boost(body);
        }
        return total;
    }

    private static double? Bool(JsonObject? body, string id, JsonObject source)
    {
        if (body is null)
        {
            return 1.0;
        }
        double score = 0;
        foreach (var clause in Clauses(body["must"]))
        {
            var s = Score(clause, id, source);
            if (s is null) return null;
            score += s.Value;
        }
        foreach (var clause in Clauses(body["filter"]))
        {
            if (Score(clause, id, source) is null) return null;
        }
        foreach (var clause in Clauses(body["must_not"]))
        {
            if (Score(clause, id, source) is not null) return null;
        }
        var shoulds = Clauses(body["should"]).ToList();
        var matched = 0;
        foreach (var clause in shoulds)
        {
            var s = Score(clause, id, source);
            if (s is not null)
            {
                matched++;
                score += s.Value;
            }
        }
        var onlyShould = body["must"] is null && body["filter"] is null;
        // A minimum_should_match given as a percentage is ignored and the default is used, while
        // Elasticsearch accepts percentages.
        var minimum = body["minimum_should_match"] is JsonNode m && int.TryParse(m.ToString(), out var n) ? n : (onlyShould && shoulds.Count > 0 ? 1 : 0);
        if (matched < minimum) return null;
        // A bool with only filter clauses scores 1 here, while Elasticsearch scores such matches
        // 0.
        return score == 0 ? 1.0 : score;
    }

    private static IEnumerable<JsonNode?> Clauses(JsonNode? node)
        => node switch
        {
            null => Enumerable.Empty<JsonNode?>(),
            JsonArray array => array,
            _ => new[] { node },
        };

    private static double? Term(JsonObject? body, JsonObject source)
    {
        var (field, spec) = body!.First(p => p.Key != "boost");
        var value = spec is JsonObject o ? o["value"] : spec;
        // The whole stored value is compared case-sensitively. A term that matches one word of an
        // analyzed text field in Elasticsearch does not match here.
        return Values(source, field).Any(v => SameValue(v, value)) ? 1.0 : null;
    }

    private static double? Terms(JsonObject? body, JsonObject source)
    {
        var (field, spec) = body!.First(p => p.Key != "boost");
        var wanted = spec as JsonArray ?? new JsonArray();
        return Values(source, field).Any(v => wanted.Any(w => SameValue(v, w))) ? 1.0 : null;
    }

    private static double? Match(JsonObject? body, JsonObject source)
    {
        var (field, spec) = body!.First();
        var text = spec is JsonObject o ? o["query"]?.ToString() : spec?.ToString();
        return TextScore(Values(source, field), text, spec as JsonObject);
    }

    private static double? MultiMatch(JsonObject? body, JsonObject source)
    {
        var text = (body?["query"] ?? body?["like"])?.ToString();
        var fields = Clauses(body?["fields"]).Select(f => f!.ToString()).ToList();
        if (fields.Count == 0)
        {
            fields = new List<string> { "*" };
        }
        double? best = null;
        foreach (var entry in fields)
        {
            var parts = entry.Split('^');
            var boost = parts.Length > 1 && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var b) ? b : 1.0;
            var score = TextScore(Values(source, parts[0]), text, body);
            if (score is not null && (best is null || score.Value * boost > best))
            {
                best = score.Value * boost;
            }
        }
        return best;
    }

    private static double? Range(JsonObject? body, JsonObject source)
    {
        var (field, spec) = body!.First();
        var bounds = spec as JsonObject ?? new JsonObject();
        foreach (var value in Values(source, field))
        {
            var ok = true;
            foreach (var (op, bound) in bounds)
            {
                if (op is not ("gt" or "gte" or "lt" or "lte") || bound is null) continue;
                var c = Compare(value, bound);
                ok &= op switch { "gt" => c > 0, "gte" => c >= 0, "lt" => c < 0, _ => c <= 0 };
            }
            if (ok) return 1.0;
        }
        return null;
    }

    private static double? TextScore(IEnumerable<JsonNode> values, string? text, JsonObject? options)
    {
        var queryTokens = Tokens(text).ToList();
        if (queryTokens.Count == 0) return null;
        var fieldTokens = values.SelectMany(v => Tokens(v.ToString())).ToList();
        if (fieldTokens.Count == 0) return null;
        var fuzziness = options?["fuzziness"]?.ToString();
        var all = string.Equals(options?["operator"]?.ToString(), "and", StringComparison.OrdinalIgnoreCase);
        // Each query word found adds a flat 1, or 0.5 for a fuzzy hit, instead of Elasticsearch's
        // BM25 relevance, so scores and ranking differ from a real server.
        double score = 0;
        var matched = 0;
        foreach (var token in queryTokens)
        {
            if (fieldTokens.Contains(token))
            {
                score += 1.0;
                matched++;
            }
            else if (fuzziness is not null && fieldTokens.Any(f => Distance(f, token) <= Allowed(fuzziness, token)))
            {
                score += 0.5;
                matched++;
            }
        }
        if (matched == 0 || (all && matched < queryTokens.Count)) return null;
        return score;
    }

    private static int Allowed(string fuzziness, string token)
    {
        if (int.TryParse(fuzziness, out var n)) return n;
        return token.Length <= 2 ? 0 : token.Length <= 5 ? 1 : 2;
    }

    /// <summary>
    /// This is plain Levenshtein distance, so swapping two neighboring letters costs 2, where
    /// Elasticsearch's fuzzy matching counts a transposition as 1 by default.
    /// </summary>
    private static int Distance(string a, string b)
    {
        var d = new int[a.Length + 1, b.Length + 1];
        for (var i = 0; i <= a.Length; i++) d[i, 0] = i;
        for (var j = 0; j <= b.Length; j++) d[0, j] = j;
        for (var i = 1; i <= a.Length; i++)
            for (var j = 1; j <= b.Length; j++)
                d[i, j] = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
        return d[a.Length, b.Length];
    }

    private static IEnumerable<string> Tokens(string? text)
    {
        if (string.IsNullOrEmpty(text)) yield break;
        var current = new System.Text.StringBuilder();
        foreach (var c in text)
        {
            if (char.IsLetterOrDigit(c))
            {
                current.Append(char.ToLowerInvariant(c));
            }
            else if (current.Length > 0)
            {
                yield return current.ToString();
                current.Clear();
            }
        }
        if (current.Length > 0) yield return current.ToString();
    }

    /// <summary>
    /// The leaf values at a field path ("a.b", "a.*", "*"); a ".keyword" sub-field reads its parent.
    /// Names are matched exactly first, then without regard to case.
    /// </summary>
    public static IEnumerable<JsonNode> Values(JsonNode? node, string path)
    {
        if (path.EndsWith(".keyword", StringComparison.Ordinal))
        {
            path = path[..^".keyword".Length];
        }
        return Walk(node, path.Split('.'), 0);
    }

    private static IEnumerable<JsonNode> Walk(JsonNode? node, string[] parts, int at)
    {
        if (node is null) yield break;
        if (node is JsonArray array)
        {
            foreach (var item in array)
                foreach (var v in Walk(item, parts, at))
                    yield return v;
            yield break;
        }
        if (at == parts.Length)
        {
            if (node is JsonValue) yield return node;
            else if (node is JsonObject leafObject)
                foreach (var v in Walk(leafObject, new[] { "*" }, 0))
                    yield return v;
            yield break;
        }
        if (node is not JsonObject obj) yield break;
        if (parts[at] == "*")
        {
            foreach (var (_, child) in obj)
                foreach (var v in Walk(child, parts, at + 1))
                    yield return v;
            yield break;
        }
        var next = obj.ContainsKey(parts[at])
            ? obj[parts[at]]
            : obj.FirstOrDefault(p => string.Equals(p.Key, parts[at], StringComparison.OrdinalIgnoreCase)).Value;
        foreach (var v in Walk(next, parts, at + 1))
            yield return v;
    }

    private static bool SameValue(JsonNode value, JsonNode? wanted)
    {
        if (wanted is null) return false;
        return string.Equals(Plain(value), Plain(wanted), StringComparison.Ordinal);
    }

    private static string Plain(JsonNode node)
        => node is JsonValue v && v.TryGetValue<JsonElement>(out var e) && e.ValueKind == JsonValueKind.String ? e.GetString()! : node.ToJsonString().Trim('"');

    public static int Compare(JsonNode value, JsonNode bound)
    {
        var a = Plain(value);
        var b = Plain(bound);
        if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
            return x.CompareTo(y);
        // Date math such as now-1d is not evaluated here; such a bound falls through to an ordinal
        // string comparison.
        if (DateTime.TryParse(a, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var d1) && DateTime.TryParse(b, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out var d2))
            return d1.CompareTo(d2);
        return string.CompareOrdinal(a, b);
    }

    private static double Boost(JsonNode? body)
        => body is JsonObject o && o["boost"] is JsonNode b && double.TryParse(b.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 1.0;
}
