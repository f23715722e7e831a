/*
 * Manages watcher profiles that link scraper ids to lists of technological artifacts, converting
 * between the DTOs used by callers and the entities kept by the profile repository. Every read and
 * save resolves each stored scraper id through the scraper repository, one lookup at a time, and
 * leaves out ids that no longer resolve. The artifact catalogue comes either from a remote
 * preservation service or from a built-in JSON sample when the configuration flags simulation. The
 * remote path logs in for a bearer token and then posts to a formats endpoint. Both sources feed
 * one parser, which flattens category-keyed lists of tuples into DTOs tagged with a metadata type.
 */
using Cake.Enums;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Services.Preservation;
using Quasator.Next.Domain.Configuration.Preservation;
using Quasator.Next.Domain.Dtos.Preservation;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using Cake.PreservationWatch.Core.Enums;

namespace Quasator.Next.Infrastructure.Services;

/// <summary>
/// Serviço de gestão de perfis de watcher para monitorização de scrapers
/// </summary>
public class WatchProfileService : IWatcherProfileService
{
    private readonly IWatchProfileRepository _watcherProfileRepository; 
    private readonly IScraperRepository _scraperRepository;
    /// <summary>
    /// Supplies the simulation flag, the login credentials and the two endpoint addresses used by
    /// GetTechnologicalArtifacts.
    /// </summary>
    private readonly PreservationConfigurationEndpoints _preservationConfiguration;
    private readonly ILogger<WatchProfileService> _logger;

    public WatchProfileService(
        IWatchProfileRepository watcherProfileRepository,
        IScraperRepository scraperRepository,
        PreservationConfigurationEndpoints preservationConfiguration,
        ILogger<WatchProfileService> logger)
    {
        _watcherProfileRepository = watcherProfileRepository;
        _scraperRepository = scraperRepository;
        _preservationConfiguration = preservationConfiguration;
        // Only the logger is null-checked; the other dependencies are stored as given.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Busca os artefactos tecnológicos disponíveis no serviço de preservação.
    /// </summary>
    public async Task<List<TechnologicalArtifactDto>> GetTechnologicalArtifacts()
    {
        // Any exception ends in an empty list, whether it comes from a network failure, a
        // non-success status or unreadable JSON. An empty list therefore covers both failure and
        // an empty catalogue.
        try
        {
            var response = string.Empty;

            if (!_preservationConfiguration.IsSimulation)
            {
                // The client is created per call and disposed when this block ends, so the bearer
                // header set below applies only to this login and formats request pair.
                using var httpClient = new HttpClient();
                var authContent = new StringContent(
                    JsonSerializer.Serialize(new { username = _preservationConfiguration.UserName, password = _preservationConfiguration.Password }),
                    Encoding.UTF8,
                    "application/json"
                );
                
                var authResponse = await httpClient.PostAsync(_preservationConfiguration.AuthorizationEndpoint, authContent);
                // A non-2xx login reply throws here, and the outer catch turns it into an empty
                // list.
                authResponse.EnsureSuccessStatusCode();
                
                var authResult = await authResponse.Content.ReadAsStringAsync();
                // Deserializing into a string-to-string dictionary means a login reply holding any
                // non-string value, such as a number, throws here and also ends in the catch.
                var authDict = JsonSerializer.Deserialize<Dictionary<string, string>>(authResult);
                
                // A FastAPI pode retornar o token em "token" ou "access_token"
                var token = authDict!.TryGetValue("token", out var tokenValue) ? tokenValue : 
                           authDict.TryGetValue("access_token", out var accessTokenValue) ? accessTokenValue : null;
                
                // With no usable token under either key, the formats endpoint is not called at
                // all.
                if (string.IsNullOrEmpty(token))
                {
                    return new List<TechnologicalArtifactDto>();
                }

                httpClient.DefaultRequestHeaders.Authorization = 
                    new AuthenticationHeaderValue("Bearer", token);

                // The formats request carries one fixed field and no caller input, so every call
                // asks for the same catalogue.
                var formatsContent = new StringContent(
                    JsonSerializer.Serialize(new { request_kcc = "REQUEST_KCC" }),
                    Encoding.UTF8,
                    "application/json"
                );
                
                var formatsResponse = await httpClient.PostAsync(_preservationConfiguration.PreservationFormatsEndpoint, formatsContent);
                formatsResponse.EnsureSuccessStatusCode();
                
                response = await formatsResponse.Content.ReadAsStringAsync();
            }
            else
            {
                // Simulation mode substitutes a fixed reply in the shape the parser expects. It is
                // an object whose keys are categories and whose values are arrays of tuples
                // holding a name, a full name and an optional version, some of them null.
                response = "{\"xsd_links\": [[\"mets.xsd\", \"http://www.loc.gov/standards/mets/version111/mets.xsd\", \"111\"], [\"premis.xsd\", \"http://www.loc.gov/standards/premis/v3/premis.xsd\", null]], \"formats\": [[\"tiff\", \"image/tiff\", \"5.0\"], [\"tiff\", \"image/tiff\", \"6.0\"]], \"pronom_fmts\": [[\"353\", \"fmt/353\", null]], \"compression\": [[\"uncompressed\", \"uncompressed\", null]], \"scan_sw\": [[\"BatchScanWizard\", \"BatchScanWizard Version 5.60.116. Jun 10 2022 10:10:40. MSYS2 64 Bit GTK-2 Copyright 2001-2020 by Image Access. Written by: Jane Roe. Documentation: John Doe\", \"5.60.116\"], [\"Adobe\", \"Adobe Photoshop CS5 Windows\", null]], \"digest_alg\": [[\"MD5\", \"MD5\", null]], \"byte_order\": [[\"little-endian\", \"little-endian\", null]], \"external_sw\": [[\"ClamAV\", \"ClamAV\", \"1.4.4\"], [\"BagIt\", \"BagIt\", null], [\"Siegfried\", \"Siegfried\", \"1.11.4\"], [\"JHOVE\", \"JHOVE\", \"1.28.0\"], [\"FastAPI\", \"FastAPI\", \"0.124.4\"], [\"websockets\", \"websockets\", \"15.0.1\"], [\"lxml\", \"lxml\", \"6.0.2\"]]}";
            }

            // The live reply and the sample go through the same parser, so simulation exercises
            // the real parsing path.
            return ParseTechnologicalArtifactsFromResponse(response);
        }
        catch
        {
            return new List<TechnologicalArtifactDto>();
        }
    }

    /// <summary>
    /// Guarda ou atualiza um perfil de watcher na base de dados
    /// </summary>
    public async Task<WatcherProfileDto?> SaveWatcherProfile(WatcherProfileDto request)
    {
        // Each monitored format's MetadataType string is parsed back to the enum by member name,
        // with case-sensitive matching. An unknown or null string falls to the enum's default
        // value rather than failing, and a null FormatsMonitorized saves an empty list.
        var artifacts = request.FormatsMonitorized?
            .Select(f => new TechnologicalArtifact
            {
                Name = f.Name,
                Version = f.Version,
                MetadataType = Enum.TryParse<MetadataType>(f.MetadataType, out var mt) ? mt : default
            })
            .ToList() ?? new List<TechnologicalArtifact>();

        // A missing Id becomes an empty string and is passed to the repository unchanged. Only
        // scraper ids are stored; the other scraper fields in the request are rebuilt from the
        // scraper repository when the profile is read.
        var watchProfile = new WatchProfile
        {
            Id = request.Id ?? string.Empty,
            Name = request.Name,
            Description = request.Description,
            ScraperPluginIds = request.Scrapers.Select(s => s.Id).ToList(),
            TechnologicalArtifacts = artifacts
        };

        var response = await _watcherProfileRepository.SaveWatchProfileAsync(watchProfile);

        // A null result from the repository is passed on to the caller as null.
        if (response == null)
        {
            return null;
        }

        // Scrapers are reloaded by the saved ids, so ids that do not resolve are left out of the
        // returned profile.
        var scrapers = await GetScrapersByIds(response.ScraperPluginIds.ToList());

        // The formats are echoed from the request rather than rebuilt from the saved entity. Their
        // MetadataType strings therefore appear as sent, even those that were stored as the enum
        // default.
        var watcherProfileDto = new WatcherProfileDto()
        {
            Id = response.Id,
            Name = response.Name,
            Description = response.Description,
            Scrapers = scrapers,
            FormatsMonitorized = request.FormatsMonitorized
        };

        return watcherProfileDto;
    }

    /// <summary>
    /// Remove um perfil de watcher da base de dados
    /// </summary>
    public async Task<bool> DeleteWatcherProfile(string watcherProfileId)
    {
        return await _watcherProfileRepository.DeleteWatchProfiler(watcherProfileId);
    }

    /// <summary>
    /// Remove múltiplos perfis de watcher da base de dados
    /// </summary>
    public async Task<bool> DeleteWatcherProfiles(List<string> watcherProfileIds)
    {
        // Deletes run one at a time in list order and stop at the first false. Ids before it stay
        // deleted and ids after it are not attempted. An empty list returns true.
        foreach (var id in watcherProfileIds)
        {
            var isDeleted = await _watcherProfileRepository.DeleteWatchProfiler(id);
            if(!isDeleted) return false;
        }
        return true;
    }

    /// <summary>
    /// Obtém todos os perfis de watcher da base de dados
    /// </summary>
    public async Task<List<WatcherProfileDto>> GetAllWatcherProfiles()
    {
        var watchProfiles = await _watcherProfileRepository.GetAllAsync();

        // A null or empty repository result gives an empty list without any scraper lookups.
        if (watchProfiles == null || watchProfiles.Count == 0)
        {
            return new List<WatcherProfileDto>();
        }

        var watcherProfileDtos = new List<WatcherProfileDto>();

        // Each profile costs one scraper lookup per stored id, all done sequentially.
        foreach (var profile in watchProfiles)
        {
            var scrapers = await GetScrapersByIds(profile.ScraperPluginIds.ToList());

            // MetadataType is turned back into its enum name, the same form SaveWatcherProfile
            // parses, so known types survive a save and read round trip.
            watcherProfileDtos.Add(new WatcherProfileDto()
            {
                Id = profile.Id,
                Name = profile.Name,
                Description = profile.Description,
                Scrapers = scrapers,
                FormatsMonitorized = profile.TechnologicalArtifacts?
                    .Select(f => new TechnologicalArtifactDto
                    {
                        Name = f.Name,
                        Version = f.Version,
                        MetadataType = f.MetadataType.ToString()
                    }).ToList() ?? new List<TechnologicalArtifactDto>()
            });
        }

        return watcherProfileDtos;
    }

    /// <summary>
    /// Obtém um perfil de watcher específico por ID
    /// </summary>
    public async Task<WatcherProfileDto?> GetWatcherProfileById(string watcherProfileId, Dictionary<int, AccessLevelType> moduleAccessLevel)
    {
        // A null from the repository means no such profile and is returned as null.
        var watchProfile = await _watcherProfileRepository.GetByIdAsync(watcherProfileId);

        if (watchProfile == null)
        {
            return null;
        }

        // As in GetAllWatcherProfiles, scraper ids that do not resolve are omitted from the
        // result.
        var scrapers = await GetScrapersByIds(watchProfile.ScraperPluginIds.ToList());

        return new WatcherProfileDto()
        {
            Id = watchProfile.Id,
            Name = watchProfile.Name,
            Description = watchProfile.Description,
            Scrapers = scrapers,
            FormatsMonitorized = watchProfile.TechnologicalArtifacts?
                .Select(f => new TechnologicalArtifactDto
                {
                    Name = f.Name,
                    Version = f.Version,
                    MetadataType = f.MetadataType.ToString()
                }).ToList() ?? new List<TechnologicalArtifactDto>()
        };
    }

    /// <summary>
    /// Gera estatísticas sobre os perfis de watcher
    /// </summary>
    public async Task<WatcherProfileStatistics> GetWatcherProfilesStatistics()
    {
        // A null repository result counts as no profiles, giving zero totals and empty
        // collections. The count check below is needed because Average throws on an empty
        // sequence.
        var profiles = await _watcherProfileRepository.GetAllAsync() ?? new List<WatchProfile>();

        // Take two profiles with 3 and 0 scraper ids and artifacts tiff 6.0, tiff 5.0 and tiff
        // 6.0. They give TotalConfigs 2 and TotalMonitoredUrls 3, which counts scraper ids rather
        // than URLs, plus AverageScrapersPerConfig 1.5 and ConfigsByElementType {tiff-6.0: 2,
        // tiff-5.0: 1}. They also give UniqueFormats [tiff], ConfigsWithoutScrapers 1 and
        // MostUsedFormat tiff. On a tie, MostUsedFormat takes the name seen first, because
        // OrderByDescending keeps input order, and it is null when no artifacts exist.
        return new WatcherProfileStatistics()
        {
            TotalConfigs = profiles.Count,
            TotalMonitoredUrls = profiles.Sum(p => p.ScraperPluginIds.Count),
            ConfigsByElementType = profiles
                .SelectMany(p => p.TechnologicalArtifacts)
                .GroupBy(ta => ta.Name + "-" + ta.Version) // Use the composite key
                .ToDictionary(g => g.Key, g => g.Count()),
            AverageScrapersPerConfig = profiles.Count > 0
                ? profiles.Average(p => p.ScraperPluginIds.Count)
                : 0,
            UniqueFormats = profiles
                .SelectMany(p => p.TechnologicalArtifacts)
                .Select(ta => ta.Name)
                .Distinct()
                .ToList(),
            FormatsByMetadataType = profiles
                .SelectMany(p => p.TechnologicalArtifacts)
                .GroupBy(a => a.MetadataType.ToString() ?? "Other") // Agrupa pelo tipo de metadado (string)
                .ToDictionary(g => g.Key, g => g.Count()), // Converte para um dicionário para fácil acesso no frontend

            ConfigsWithoutScrapers = profiles.Count(c => c.ScraperPluginIds == null || c.ScraperPluginIds.Count == 0),
            MostUsedFormat = profiles
                .SelectMany(c => c.TechnologicalArtifacts)
                .GroupBy(a => a.Name)
                .OrderByDescending(g => g.Count())
                .FirstOrDefault()?.Key
        };
    }

    /// <summary>
    /// Valida se um perfil de watcher pode ser executado
    /// </summary>
    public async Task<bool> ValidateWatcherProfile(WatcherProfileDto request)
    {
        // Validação básica
        if (request.FormatsMonitorized?.Count == 0)
        {
            return false;
        }

        // Validar nome
        if (string.IsNullOrEmpty(request.Name))
        {
            return false;
        }

        // Validar scrapers se houver
        if (request.Scrapers?.Count > 0)
        {
            // Scrapers are checked in order, and each needs a non-empty id and a repository hit.
            // The first failure returns false without checking the rest, and a null or empty
            // scraper list passes.
            foreach (var scraper in request.Scrapers)
            {
                if (string.IsNullOrEmpty(scraper.Id))
                {
                    return false;
                }

                var scraperExists = await _scraperRepository.GetScraperByIdAsync(scraper.Id);
                if (scraperExists == null)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Método auxiliar para buscar scrapers por IDs
    /// </summary>
    private async Task<List<ScraperDto>> GetScrapersByIds(List<string> scraperIds)
    {
        // Lookups run sequentially and keep the order of the ids. Missing scrapers are skipped
        // without notice, and a repeated id yields a repeated DTO.
        var scrapers = new List<ScraperDto>();

        foreach (var scraperId in scraperIds)
        {
            var scraper = await _scraperRepository.GetScraperByIdAsync(scraperId);
            if (scraper is not null)
            {
                scrapers.Add(new ScraperDto()
                {
                    Id = scraper.Id,
                    Name = scraper.Name,
                    Description = scraper.Description,
                    Version = scraper.Version,
                    TargetUrl = scraper.TargetUrl,
                    IsEnabled = scraper.IsEnabled
                });
            }
        }

        return scrapers;
    }

    /// <summary>
    /// Converte a resposta JSON em TechnologicalArtifactDto (novo formato: tupla [nome, valor, versão])
    /// </summary>
    private static List<TechnologicalArtifactDto> ParseTechnologicalArtifactsFromResponse(string response)
    {
        if (string.IsNullOrEmpty(response))
        {
            return new List<TechnologicalArtifactDto>();
        }

        try
        {
            var artifacts = new List<TechnologicalArtifactDto>();
            var jsonString = response;
            
            // Se a resposta é uma string JSON escapada, desserializar primeiro
            using (var outerDoc = JsonDocument.Parse(response))
            {
                // A root that is a JSON string is treated as doubly encoded: its text replaces the
                // input and is parsed again below. Any other root kind is used as is.
                if (outerDoc.RootElement.ValueKind == JsonValueKind.String)
                {
                    jsonString = outerDoc.RootElement.GetString() ?? string.Empty;
                }
            }
            
            // Every category must map to an array of arrays, otherwise this throws and the catch
            // discards the whole result, not just that category. Tuple items deserialize as
            // object, which System.Text.Json fills with JsonElement values, or null for a JSON
            // null.
            var metadataDict = JsonSerializer.Deserialize<Dictionary<string, List<List<object>>>>(jsonString);

            if (metadataDict == null)
            {
                // A JSON null root yields a null dictionary and so an empty result.
                return new List<TechnologicalArtifactDto>();
            }

            foreach (var category in metadataDict)
            {
                var categoryKey = category.Key;
                var tuples = category.Value;
                
                // Mapear a chave da categoria para MetadataType
                var metadataType = ParseMetadataTypeFromKey(categoryKey);

                // A category whose value is JSON null leaves tuples null, so this loop throws and
                // the catch returns an empty list.
                foreach (var tuple in tuples)
                {
                    // Tuples with fewer than two items are skipped, while the third item is
                    // optional and a missing or null version becomes an empty string. For example,
                    // ["tiff", "image/tiff", "6.0"] under formats yields Name tiff, FullName
                    // image/tiff, Version 6.0 and MetadataType Format. ["353", "fmt/353", null]
                    // under pronom_fmts yields an empty Version.
                    if (tuple != null && tuple.Count >= 2)
                    {
                        var name = tuple[0]?.ToString() ?? string.Empty;
                        var fullName = tuple[1]?.ToString() ?? string.Empty;
                        var version = tuple.Count > 2 ? tuple[2]?.ToString() ?? string.Empty : string.Empty;
                        
                        // Entries with an empty name are dropped, but an empty full name is kept.
                        if (!string.IsNullOrEmpty(name))
                        {
                            artifacts.Add(new TechnologicalArtifactDto
                            {
                                Name = name,
                                FullName = fullName,
                                Version = version,
                                MetadataType = metadataType.ToString()
                            });
                        }
                    }
                }
            }

            return artifacts;
        }
        catch
        {
            return new List<TechnologicalArtifactDto>();
        }
    }

    /// <summary>
    /// Converte a chave da categoria de metadados em MetadataType
    /// </summary>
    private static MetadataType ParseMetadataTypeFromKey(string key)
    {
        // Keys are matched after lowercasing with the current culture. Any unlisted key is classed
        // as Format rather than rejected.
        return key.ToLower() switch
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
}
