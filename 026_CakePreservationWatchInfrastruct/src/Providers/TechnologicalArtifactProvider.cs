using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Cake.PreservationWatch.Infrastructure.Providers;

/// <summary>
/// Reads the technological artifacts (formats, versions and their item counts) from the preservation-formats
/// service whose address the setting "PreservationFormats:BaseUrl" gives.
/// </summary>
public sealed class TechnologicalArtifactProvider : ITechnologicalArtifactProvider
{
    /// <summary>
    /// Setting that holds the address of the preservation-formats service.
    /// </summary>
    public const string BaseUrlSetting = "PreservationFormats:BaseUrl";

    private const string DefaultBaseUrl = "http://127.0.0.1:5081/";

    private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter() }
    };

    private readonly HttpClient _httpClient;
    private readonly ILogger<TechnologicalArtifactProvider> _logger;

    public TechnologicalArtifactProvider(IConfiguration configuration, ILogger<TechnologicalArtifactProvider> logger)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        var baseUrl = configuration?[BaseUrlSetting];
        _httpClient = new HttpClient { BaseAddress = new Uri(string.IsNullOrWhiteSpace(baseUrl) ? DefaultBaseUrl : baseUrl) };
    }

    /// <inheritdoc />
    public Task<IReadOnlyList<TechnologicalArtifact>> GetAllAsync(CancellationToken cancellationToken = default)
        => GetArtifactsAsync("formats", cancellationToken);

    /// <inheritdoc />
    public Task<IReadOnlyList<TechnologicalArtifact>> GetByFormatAsync(string format, CancellationToken cancellationToken = default)
        => GetArtifactsAsync($"formats?format={Uri.EscapeDataString(format ?? string.Empty)}", cancellationToken);

    /// <inheritdoc />
    public Task<IReadOnlyList<TechnologicalArtifact>> GetByMetadataTypeAsync(MetadataType metadataType, CancellationToken cancellationToken = default)
        => GetArtifactsAsync($"formats?metadataType={metadataType}", cancellationToken);

    /// <inheritdoc />
    public Task<IReadOnlyList<TechnologicalArtifact>> SearchAsync(string format, string version, CancellationToken cancellationToken = default)
        => GetArtifactsAsync($"formats?format={Uri.EscapeDataString(format ?? string.Empty)}&version={Uri.EscapeDataString(version ?? string.Empty)}", cancellationToken);

    /// <inheritdoc />
    public async Task<int> GetItemCountByFormatAsync(string format, CancellationToken cancellationToken = default)
    {
        try
        {
            return await _httpClient.GetFromJsonAsync<int>($"formats/count?format={Uri.EscapeDataString(format ?? string.Empty)}", JsonOptions, cancellationToken);
        }
        catch (Exception ex) when (ex is HttpRequestException or JsonException)
        {
            _logger.LogWarning(ex, "Preservation-formats service did not give the item count of {Format}", format);
            return 0;
        }
    }

    /// <summary>
    /// An unreachable service or an unreadable answer gives an empty list, so the analysis goes on without
    /// the service's artifacts.
    /// </summary>
    private async Task<IReadOnlyList<TechnologicalArtifact>> GetArtifactsAsync(string requestUri, CancellationToken cancellationToken)
    {
        try
        {
            var artifacts = await _httpClient.GetFromJsonAsync<List<TechnologicalArtifact>>(requestUri, JsonOptions, cancellationToken);
            return (artifacts ?? []).AsReadOnly();
        }
        catch (Exception ex) when (ex is HttpRequestException or JsonException)
        {
            _logger.LogWarning(ex, "Preservation-formats service at {BaseAddress} did not answer {Request}", _httpClient.BaseAddress, requestUri);
            return [];
        }
    }
}
