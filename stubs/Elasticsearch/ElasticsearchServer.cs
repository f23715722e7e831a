// Stand-in for an Elasticsearch server: the REST calls Elastic.Clients.Elasticsearch makes from the code
// (ping, index exists/create/delete, index a document, get, search, count, refresh), answered from a DocumentStore.
using System.Globalization;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Elasticsearch.Stub;

public static class ElasticsearchServer
{
    /// <summary>
    /// Builds the server on the given address; the caller runs or starts it.
    /// </summary>
    public static WebApplication Create(string url, DocumentStore? store = null)
    {
        store ??= new DocumentStore();
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls(url);
        // The client sends its request bodies gzip-compressed.
        builder.Services.AddRequestDecompression();
        var app = builder.Build();
        app.UseRequestDecompression();

        // The client checks that it talks to Elasticsearch by this header.
        app.Use(async (context, next) =>
        {
            context.Response.Headers["X-Elastic-Product"] = "Elasticsearch";
            try
            {
                await next();
            }
            catch (Exception ex) when (!context.Response.HasStarted)
            {
                // A query the stand-in cannot answer is told back as Elasticsearch tells a bad request.
                await Error(400, "parsing_exception", ex.Message, string.Empty).ExecuteAsync(context);
            }
        });

        app.MapMethods("/", new[] { "GET", "HEAD" }, () => Json(new JsonObject
        {
            ["name"] = "stand-in",
            ["cluster_name"] = "elasticsearch",
            ["version"] = new JsonObject { ["number"] = "9.0.0", ["build_flavor"] = "default" },
            ["tagline"] = "You Know, for Search",
        }));

        app.MapMethods("/{index}", new[] { "HEAD" }, (string index) => Results.StatusCode(store.Exists(index) ? 200 : 404));
        // Any settings or mappings in the request body are ignored, whereas Elasticsearch applies
        // them to the new index.
        app.MapPut("/{index}", (string index) => store.Create(index)
            ? Json(new JsonObject { ["acknowledged"] = true, ["shards_acknowledged"] = true, ["index"] = index })
            : Error(400, "resource_already_exists_exception", "index [" + index + "] already exists", index));
        app.MapDelete("/{index}", (string index) => store.Delete(index)
            ? Json(new JsonObject { ["acknowledged"] = true })
            : Error(404, "index_not_found_exception", "no such index [" + index + "]", index));

        app.MapPost("/{index}/_doc", async (string index, HttpRequest request) => Indexed(store, index, NewId(), await Body(request)));
        app.MapMethods("/{index}/_doc/{id}", new[] { "PUT", "POST" }, async (string index, string id, HttpRequest request) => Indexed(store, index, id, await Body(request)));
        // Writes over an existing document and answers 200 updated, whereas Elasticsearch answers
        // 409 with version_conflict_engine_exception when the id already exists.
        app.MapMethods("/{index}/_create/{id}", new[] { "PUT", "POST" }, async (string index, string id, HttpRequest request) => Indexed(store, index, id, await Body(request)));
        app.MapGet("/{index}/_doc/{id}", (string index, string id) =>
        {
            var source = store.Get(index, id);
            var result = new JsonObject { ["_index"] = index, ["_id"] = id, ["found"] = source is not null };
            if (source is not null) result["_source"] = source.DeepClone();
            return Json(result, source is null ? 404 : 200);
        });
        app.MapMethods("/{index}/_refresh", new[] { "GET", "POST" }, () => Json(Shards()));

        app.MapMethods("/_search", new[] { "GET", "POST" }, async (HttpRequest request) => Search(store, null, await Body(request), request));
        app.MapMethods("/{index}/_search", new[] { "GET", "POST" }, async (string index, HttpRequest request) => Search(store, index, await Body(request), request));
        app.MapMethods("/_count", new[] { "GET", "POST" }, async (HttpRequest request) => Count(store, null, await Body(request)));
        app.MapMethods("/{index}/_count", new[] { "GET", "POST" }, async (string index, HttpRequest request) => Count(store, index, await Body(request)));
        return app;
    }

    private static IResult Indexed(DocumentStore store, string index, string id, JsonObject? body)
    {
        var created = store.Put(index, id, body ?? new JsonObject(), out var sequence);
        // _version is always 1, whereas Elasticsearch raises it by one on every write to the same
        // id.
        return Json(new JsonObject
        {
            ["_index"] = index,
            ["_id"] = id,
            ["_version"] = 1,
            ["result"] = created ? "created" : "updated",
            ["_shards"] = new JsonObject { ["total"] = 1, ["successful"] = 1, ["failed"] = 0 },
            ["_seq_no"] = sequence,
            ["_primary_term"] = 1,
        }, created ? 201 : 200);
    }

    private static IResult Search(DocumentStore store, string? expression, JsonObject? body, HttpRequest request)
    {
        var indices = store.Resolve(expression, out var missing);
        if (missing is not null)
        {
            return Error(404, "index_not_found_exception", "no such index [" + missing + "]", missing);
        }
        var matches = Matches(store, indices, body?["query"]);
        matches = Sort(matches, body?["sort"]);
        var from = Number(body?["from"], request.Query["from"], 0);
        // from and size are used as given, whereas Elasticsearch rejects a negative value or a
        // page past max_result_window, 10,000 by default.
        var size = Number(body?["size"], request.Query["size"], 10);
        var hits = new JsonArray();
        // Hits always carry the query score, whereas Elasticsearch leaves _score and max_score
        // null when sorting by a field without track_scores.
        foreach (var match in matches.Skip(from).Take(size))
        {
            hits.Add(new JsonObject
            {
                ["_index"] = match.Index,
                ["_id"] = match.Id,
                ["_score"] = match.Score,
                ["_source"] = match.Source.DeepClone(),
            });
        }
        // The total is always exact with relation eq, whereas by default Elasticsearch counts only
        // up to 10,000 and then reports gte.
        return Json(new JsonObject
        {
            ["took"] = 1,
            ["timed_out"] = false,
            ["_shards"] = Shards()["_shards"]!.DeepClone(),
            ["hits"] = new JsonObject
            {
                ["total"] = new JsonObject { ["value"] = matches.Count, ["relation"] = "eq" },
                ["max_score"] = matches.Count > 0 ? matches.Max(m => m.Score) : null,
                ["hits"] = hits,
            },
        });
    }

    private static IResult Count(DocumentStore store, string? expression, JsonObject? body)
    {
        var indices = store.Resolve(expression, out var missing);
        if (missing is not null)
        {
            return Error(404, "index_not_found_exception", "no such index [" + missing + "]", missing);
        }
        var result = Shards();
        result["count"] = Matches(store, indices, body?["query"]).Count;
        return Json(result);
    }

    private static List<(string Index, string Id, JsonObject Source, double Score)> Matches(DocumentStore store, List<string> indices, JsonNode? query)
    {
        var matches = new List<(string, string, JsonObject, double)>();
        foreach (var (index, id, source) in store.Documents(indices))
        {
            var score = QueryMatcher.Score(query, id, source);
            if (score is not null)
            {
                matches.Add((index, id, source, score.Value));
            }
        }
        return matches.OrderByDescending(m => m.Item4).ToList();
    }

    private static List<(string Index, string Id, JsonObject Source, double Score)> Sort(List<(string Index, string Id, JsonObject Source, double Score)> matches, JsonNode? sort)
    {
        var keys = sort switch { null => new JsonArray(), JsonArray a => a, _ => new JsonArray(sort.DeepClone()) };
        IOrderedEnumerable<(string Index, string Id, JsonObject Source, double Score)>? ordered = null;
        foreach (var key in keys)
        {
            string field;
            var descending = false;
            if (key is JsonObject o)
            {
                var (name, spec) = o.First();
                field = name;
                var order = spec is JsonObject so ? so["order"]?.ToString() : spec?.ToString();
                descending = string.Equals(order, "desc", StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                field = key!.ToString();
            }
            // Only a field's first value counts, whereas Elasticsearch sorts a many-valued field
            // by its minimum ascending and its maximum descending.
            Func<(string Index, string Id, JsonObject Source, double Score), JsonNode?> selector = field == "_score"
                ? m => JsonValue.Create(m.Score)
                : m => QueryMatcher.Values(m.Source, field).FirstOrDefault();
            // Documents lacking the field come last ascending but first descending, as
            // OrderByDescending reverses this comparer, whereas Elasticsearch puts them last in
            // both orders by default.
            var comparer = Comparer<JsonNode?>.Create((x, y) => x is null ? (y is null ? 0 : 1) : y is null ? -1 : QueryMatcher.Compare(x, y));
            ordered = ordered is null
                ? (descending ? matches.OrderByDescending(selector, comparer) : matches.OrderBy(selector, comparer))
                : (descending ? ordered.ThenByDescending(selector, comparer) : ordered.ThenBy(selector, comparer));
        }
        return ordered?.ToList() ?? matches;
    }

    private static int Number(JsonNode? fromBody, string? fromQuery, int fallback)
    {
        if (fromBody is not null && int.TryParse(fromBody.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var b)) return b;
        if (int.TryParse(fromQuery, NumberStyles.Integer, CultureInfo.InvariantCulture, out var q)) return q;
        return fallback;
    }

    private static async Task<JsonObject?> Body(HttpRequest request)
    {
        using var reader = new StreamReader(request.Body);
        var text = await reader.ReadToEndAsync();
        return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text) as JsonObject;
    }

    private static string NewId() => Guid.NewGuid().ToString("N")[..20];

    private static JsonObject Shards() => new()
    {
        ["_shards"] = new JsonObject { ["total"] = 1, ["successful"] = 1, ["skipped"] = 0, ["failed"] = 0 },
    };

    private static IResult Error(int status, string type, string reason, string index)
    {
        var cause = new JsonObject { ["type"] = type, ["reason"] = reason, ["index"] = index };
        return Json(new JsonObject
        {
            ["error"] = new JsonObject { ["root_cause"] = new JsonArray(cause.DeepClone()), ["type"] = type, ["reason"] = reason, ["index"] = index },
            ["status"] = status,
        }, status);
    }

    private static IResult Json(JsonObject body, int status = 200)
        => Results.Content(body.ToJsonString(), "application/json", System.Text.Encoding.UTF8, status);
}
