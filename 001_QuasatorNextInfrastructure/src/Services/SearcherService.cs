/*
 * Runs semantic searches, attaches property-group configuration to each hit, and probes whether
 * the search backend is reachable. Search passes the query and shared client to SearcherManager,
 * then fills in each hit's document from PropertyGroupConfigurationManager, keyed by the
 * artifact's type value. CheckConnectionAsync bounds the client's probe with a three-second token
 * and maps its outcome to a Result.
 */
using Cake.Next.Domain.Core;
using Cake.SemanticSearch.Core;
using Cake.SemanticSearch.Core.Models;
using Cake.SemanticSearch.Core.Models.SearchConfiguration;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Dtos.Search;
using Quasator.Next.Domain.Services.Searcher;
using Quasator.Next.Infrastructure.Managers;

namespace Quasator.Next.Infrastructure.Services
{
    public class SearcherService : ISearcherService
    {
        private readonly SearcherManager _searcherManager;
        private readonly PropertyGroupConfigurationManager _propertyGroupConfigurationManager;
        private SemanticSearchClient _client;
        private readonly ILogger<SearcherService> _logger;

        public SearcherService(SearcherManager searcherManager, PropertyGroupConfigurationManager propertyGroupConfigurationManager, SemanticSearchClient client, ILogger<SearcherService> logger)
        {
            _searcherManager = searcherManager;
            _propertyGroupConfigurationManager = propertyGroupConfigurationManager;
            _client = client;
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public SearchResult<ElasticArtifactWithGroupsDto> Search(SearchConfiguration searchConfiguration)
        {
            // A null result skips enrichment and is returned as null.
            var result = _searcherManager.Search(_client, searchConfiguration);

            if (result != null)
            {
                if (result.Hits?.Count > 0)
                {
                    foreach (var item in result.Hits)
                    {
                        // Hits with a null document, artifact or ArtifactTypeJC are skipped and
                        // keep whatever GroupedProperties they already had.
                        if (item?.Document?.Artifact?.ArtifactTypeJC is not null)
                        {
                            // Writes into the hit's document in place, so the returned result
                            // carries the groups; each hit does its own lookup, even for repeated
                            // types.
                            item.Document.GroupedProperties = _propertyGroupConfigurationManager.GetPropertyGroupConfigurationsByArtifactJC(item.Document.Artifact.ArtifactTypeJC.Value);
                        };
                    }
                }
            }
            return result;
        }

        public async Task<Result<ConnectionCheckResult, AppError>> CheckConnectionAsync()
        {
            // The token cancels three seconds after creation, and the source is disposed when the
            // method returns.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(3));
            var result = await _client.CheckConnectionAsync(cts.Token);

            // A null probe result becomes a failure with an empty detail string.
            if (result is null)
                return Result<ConnectionCheckResult, AppError>.Failure(new AppError("Connection null", ""));

            // The client's FailureReason is passed through as the error detail.
            if (!result.IsConnected)
                return Result<ConnectionCheckResult, AppError>.Failure(new AppError("Failed", result.FailureReason));

            return Result<ConnectionCheckResult, AppError>.Success(result);
        }
    }
}
