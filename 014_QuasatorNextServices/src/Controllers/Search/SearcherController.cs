using Cake.SemanticSearch.Core.Models.SearchConfiguration;
using Quasator.Next.Services.Authentication;
using Quasator.Next.Domain.Dtos.Search;
using Quasator.Next.Domain.Services.Searcher;
using Quasator.Next.Infrastructure.Managers;
using Domain.Services.Mappeable;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace Quasator.Next.Services.Controllers.Search;

/// <summary>
/// Controller for handling search operations using the searcher service.
/// </summary>
[Route("searcher")]
[Authorize]
public class SearcherController : ControllerBase
{
    private readonly ISearcherService _searcherService;
    private readonly ISearchRecordService _searchRecordService;
    private readonly ISearchService _entityFrameworkSearchService;
    private readonly ILogger<SearcherController> _logger;

    public SearcherController(ISearcherService searcherService, ISearchRecordService searchRecordService, 
        ISearchService entityFrameworkSearchService, ILogger<SearcherController> logger)
    {
        _searcherService = searcherService ?? throw new ArgumentNullException(nameof(searcherService));
        _searchRecordService = searchRecordService ?? throw new ArgumentNullException(nameof(searchRecordService));
        _entityFrameworkSearchService = entityFrameworkSearchService ?? throw new ArgumentNullException(nameof(entityFrameworkSearchService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Checks the connection to the search server.
    /// </summary>
    /// <returns>An IActionResult indicating success or failure of the connection check.</returns>
    [HttpGet("check")]
    public async Task<IActionResult> Check()
    {
        var result = await _searcherService.CheckConnectionAsync();
        if (result.IsFailure)
        {
            return StatusCode(500, result.Error?.ToString());
        }
        return Ok(result);
    }

    /// <summary>
    /// Performs a search based on the provided search request.
    /// </summary>
    /// <param name="searchRequestDto">The search request containing the search text.</param>
    /// <returns>An IActionResult containing the search results or an error message.</returns>
    [HttpPost("search")]
    [Authorize(Policy = "Search content")]
    public IActionResult Search([FromBody] SearchRequestDto searchRequestDto)
    {
        // The constructor already rejects a null service, so this branch is reached only if the
        // field is altered afterwards.
        if (_searcherService is null)
        {
            return StatusCode(500, "Searcher service is not available.");
        }

        // A request needs either text or an advanced state; an empty string passes this check and
        // still runs a search, but no record is saved for it.
        if (searchRequestDto == null || (searchRequestDto.Text == null && searchRequestDto.AdvancedSearchState == null))
        {
            return BadRequest("Search request cannot be null or empty. Please provide a valid search request.");
        }

        var session = HttpContext.GetSession();
        
        // Create appropriate search configuration based on advanced search state
        SearchConfiguration? searchConfiguration = null;
        
        // An advanced state takes priority, and when it is present the text is not used to build
        // the configuration.
        if (searchRequestDto.AdvancedSearchState != null)
        {
            searchConfiguration = SearcherManager.CreateSearchConfigurationFromAdvancedSearchState(searchRequestDto.AdvancedSearchState);
        }
        else
        {
            // A plain text search requests up to 10000 hits with semantic enrichment turned on.
            searchConfiguration = new SearchConfiguration
            {
                Text = searchRequestDto.Text,
                Size = 10000,
                UseSemanticEnrichment = true
            };
        }

        var results = _searcherService.Search(searchConfiguration);

        // Save only real user searches (text or advanced), not the internal bootstrap search
        if (!string.IsNullOrWhiteSpace(searchRequestDto.Text) || searchRequestDto.AdvancedSearchState != null)
        {
            // The user name is picked as UserName, then AdUser, then the engine's active AD user,
            // then "UnknownUser". This order must match SearchRecordController, or saved records
            // will not be found.
            var searchUser = !string.IsNullOrWhiteSpace(session.UserName)
                ? session.UserName
                : (!string.IsNullOrWhiteSpace(session.AdUser) ? session.AdUser : session.Engine?.ActiveADUser ?? "UnknownUser");

            _searchRecordService.AddNewSearchRecord(new SearchRecordDto {
                UserName = searchUser,
                SearchDate = DateTime.UtcNow,
                SearchRequest = searchRequestDto
            });
        }
        
        return Ok(results);
    }

    /// <summary>
    /// Search documents by ID.
    /// Example: /searcher/search/id?id=ReqIFArtifact_1732202631614
    /// </summary>
    /// <param name="id">Document ID to lookup</param>
    /// <returns>On success, returns the search results. On failure, returns an error result.</returns>
    [HttpGet("search/id")]
    [Authorize(Policy = "Search content")]
    public IActionResult SearchById(string id)
    {
        if (string.IsNullOrEmpty(id))
        {
            return BadRequest("ID cannot be null or empty.");
        }

        // The lookup is an exact match on the "id" property with no text, so it returns only
        // documents whose id equals the given value.
        var filters = new SearchConfiguration
        {
            PropertiesFilters = new Dictionary<string, string?>
            {
                { "id", id }
            }
        };

        var results = _searcherService.Search(filters);
        // A null result, null hits or zero hits all give a 404.
        return results?.Hits?.Count > 0 ? Ok(results) : NotFound($"No documents found with ID: {id}");
    }

    /// <summary>
    /// Performs a lite search using EntityFramework wildcard search.
    /// Returns complete workproduct data.
    /// </summary>
    /// <param name="text">The text to search for.</param>
    /// <returns>List of complete workproduct DTOs matching the wildcard pattern.</returns>
    [HttpPost("search/lite")]
    [Authorize(Policy = "Search content")]
    public async Task<IActionResult> SearchLite(string text)
    {
        if (_searcherService is null)
        {
            return StatusCode(500, "Searcher service is not available.");
        }

        // Only null is rejected here; an empty string goes on to the wildcard search.
        if (text == null)
        {
            return BadRequest("Search request cannot be null or empty. Please provide a valid search request.");
        }

        var session = HttpContext.GetSession();

        // Results are limited to 100 and filtered by the session's per-module access levels.
        var result = await _entityFrameworkSearchService.SearchWorkproducts(text, 100, session.AccessLevelForCurrentUser);
        
        if (result.IsSuccess)
        {
            return Ok(result.Value);
        }
        else
        {
            _logger.LogError("Cannot retrieve workproducts: {Error Detail}", result.Error?.Details);
            return NotFound(result.Error);
        }
    }

    [HttpGet("searchAi")]
    [Authorize(Policy = "Search content")]
    public IActionResult SearchAi(string text)
    {
        if (_searcherService is null)
        {
            return StatusCode(500, "Searcher service is not available.");
        }

        if (string.IsNullOrWhiteSpace(text))
        {
            return BadRequest("Prompt cannot be null or empty. Please provide a valid prompt for AI search.");
        }

        var session = HttpContext.GetSession();

        return Ok(true);
    }
    /// <summary>
    /// Performs a search to get all documents in the index.
    /// </summary>
    /// <returns>An IActionResult containing all documents or an error message.</returns>
    [HttpGet("searchAll")]
    [Authorize(Policy = "Search content")]
    public IActionResult SearchAll()
    {
        // An empty text with a size of 200 returns at most the first 200 documents, not the whole
        // index. These searches are never recorded.
        var searchConfiguration = new SearchConfiguration
        {
            Text = "",
            Size = 200
        };
        return Ok(_searcherService.Search(searchConfiguration));
    }
}
