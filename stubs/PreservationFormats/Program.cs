// Stand-in for the preservation-formats registry service. Start with
// "PreservationFormatsStandIn --urls http://127.0.0.1:5081 [--formats path/to/formats.json]".
// GET /formats[?format=&version=&metadataType=] lists the matching formats; GET /formats/count?format= sums
// their item counts.
using System.Text.Json;
using PreservationFormatsStandIn;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

var formatsPath = app.Configuration["formats"] ?? Path.Combine(AppContext.BaseDirectory, "formats.json");
var formats = JsonSerializer.Deserialize<List<FormatRecord>>(File.ReadAllText(formatsPath), new JsonSerializerOptions(JsonSerializerDefaults.Web)) ?? [];

IEnumerable<FormatRecord> Match(string? format, string? version, string? metadataType) => formats
    .Where(f => string.IsNullOrEmpty(format) || string.Equals(f.Name, format, StringComparison.OrdinalIgnoreCase))
    .Where(f => string.IsNullOrEmpty(version) || string.Equals(f.Version, version, StringComparison.OrdinalIgnoreCase))
    .Where(f => string.IsNullOrEmpty(metadataType) || string.Equals(f.MetadataType, metadataType, StringComparison.OrdinalIgnoreCase));

app.MapGet("/formats", (string? format, string? version, string? metadataType) => Results.Ok(Match(format, version, metadataType)));
app.MapGet("/formats/count", (string? format) => Results.Ok(Match(format, null, null).Sum(f => f.ItemCount)));

app.Run();
