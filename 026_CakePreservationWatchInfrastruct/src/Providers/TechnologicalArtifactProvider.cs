using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Cake.PreservationWatch.Infrastructure.Providers;

/// <summary>
/// Reads the technological artifacts from the preservation-formats service (section "PreservationFormats":
/// AuthorizationEndpoint, PreservationFormatsEndpoint, UserName, Password): it logs in, asks for the formats and
/// turns each [name, full name, version] row of each metadata category into an artifact of that metadata type.
/// </summary>
public sealed class TechnologicalArtifactProvider : ITechnologicalArtifactProvider
{
    /// <summary>
    /// Configuration section of the preservation-formats service.
    /// </summary>
    public const string SectionName = "PreservationFormats";

    private readonly IConfigurationSection _settings;
    private readonly ILogger<TechnologicalArtifactProvider> _logger;

    public TechnologicalArtifactProvider(IConfiguration configuration, ILogger<TechnologicalArtifactProvider> logger)
    {
        _settings = (configuration ?? throw new ArgumentNullException(nameof(configuration))).GetSection(SectionName);
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <inheritdoc />
    public Task<IReadOnlyList<TechnologicalArtifact>> GetAllAsync(CancellationToken cancellationToken = default)
        => GetArtifactsAsync(_ => true, cancellationToken);

    /// <inheritdoc />
    public Task<IReadOnlyList<TechnologicalArtifact>> GetByFormatAsync(string format, CancellationToken cancellationToken = default)
        => GetArtifactsAsync(a => IsFormat(a, format), cancellationToken);

    /// <inheritdoc />
    public Task<IReadOnlyList<TechnologicalArtifact>> GetByMetadataTypeAsync(MetadataType metadataType, CancellationToken cancellationToken = default)
        => GetArtifactsAsync(a => a.MetadataType == metadataType, cancellationToken);

    /// <inheritdoc />
    public Task<IReadOnlyList<TechnologicalArtifact>> SearchAsync(string format, string version, CancellationToken cancellationToken = default)
        => GetArtifactsAsync(a => IsFormat(a, format) && string.Equals(a.Version, version, StringComparison.OrdinalIgnoreCase), cancellationToken);

    /// <summary>
    /// The number of rows the service holds for the format (one per version).
    /// </summary>
    public async Task<int> GetItemCountByFormatAsync(string format, CancellationToken cancellationToken = default)
        => (await GetByFormatAsync(format, cancellationToken)).Count;

    private static bool IsFormat(TechnologicalArtifact artifact, string format)
        => string.Equals(artifact.Name, format, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// An unreachable service, a refused login or an unreadable answer gives an empty list, so the analysis
    /// goes on without the service's artifacts.
    /// </summary>
    private async Task<IReadOnlyList<TechnologicalArtifact>> GetArtifactsAsync(Func<TechnologicalArtifact, bool> filter, CancellationToken cancellationToken)
    {
        try
        {
            using var httpClient = new HttpClient();
            var login = await httpClient.PostAsync(
                _settings["AuthorizationEndpoint"],
                Json(new { username = _settings["UserName"], password = _settings["Password"] }),
                cancellationToken);
            login.EnsureSuccessStatusCode();

            var tokens = JsonSerializer.Deserialize<Dictionary<string, string>>(await login.Content.ReadAsStringAsync(cancellationToken));
            var token = tokens?.GetValueOrDefault("token") ?? tokens?.GetValueOrDefault("access_token");
            if (string.IsNullOrEmpty(token))
            {
                _logger.LogWarning("The preservation-formats service gave no token");
                return [];
            }

            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            var formats = await httpClient.PostAsync(_settings["PreservationFormatsEndpoint"], Json(new { request_kcc = "REQUEST_KCC" }), cancellationToken);
            formats.EnsureSuccessStatusCode();

            return Parse(await formats.Content.ReadAsStringAsync(cancellationToken)).Where(filter).ToList().AsReadOnly();
        }
        catch (Exception ex) when (ex is HttpRequestException or JsonException or InvalidOperationException)
        {
            _logger.LogWarning(ex, "The preservation-formats service at {Endpoint} did not answer", _settings["PreservationFormatsEndpoint"]);
            return [];
        }
    }

    private static StringContent Json(object value)
        => new(JsonSerializer.Serialize(value), Encoding.UTF8, "application/json");

    /// <summary>
    /// The answer maps each metadata category to [name, full name, version] rows; it may come wrapped in a
    /// JSON string. Rows without a name are skipped.
    /// </summary>
    private static IEnumerable<TechnologicalArtifact> Parse(string answer)
    {
        using (var outer = JsonDocument.Parse(answer))
        {
            if (outer.RootElement.ValueKind == JsonValueKind.String)
            {
                answer = outer.RootElement.GetString() ?? string.Empty;
            }
        }

        var categories = JsonSerializer.Deserialize<Dictionary<string, List<List<JsonElement>>>>(answer) ?? [];
        foreach (var (key, rows) in categories)
        {
            foreach (var row in rows.Where(r => r is { Count: >= 2 }))
            {
                var name = Text(row[0]);
                if (name.Length > 0)
                {
                    yield return new TechnologicalArtifact
                    {
                        Name = name,
                        Version = row.Count > 2 ? Text(row[2]) : string.Empty,
                        MetadataType = MetadataTypeOf(key),
                        AdditionalMetadata = new Dictionary<string, string> { ["FullName"] = Text(row[1]) }
                    };
                }
            }
        }
    }

    private static string Text(JsonElement value)
        => value.ValueKind == JsonValueKind.Null ? string.Empty : value.ValueKind == JsonValueKind.String ? value.GetString() ?? string.Empty : value.ToString();

    /// <summary>
    /// Unknown category keys count as formats.
    /// </summary>
    private static MetadataType MetadataTypeOf(string key) => key.ToLowerInvariant() switch
    {
        "xsd_links" => MetadataType.Xsd,
        "formats" => MetadataType.Format,
        "pronom_fmts" => MetadataType.Pronom,
        "compression" => MetadataType.Compression,
        "scan_sw" => MetadataType.ScanSoftware,
        "digest_alg" => MetadataType.DigestAlgorithm,
        "byte_order" => MetadataType.ByteOrder,
        "external_sw" => MetadataType.ExternalSoftware,
        _ => MetadataType.Format
    };
}
