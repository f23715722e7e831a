using Quasator.Next.Services.Authentication;
using Quasator.Next.Domain.Dtos.Search;
using Quasator.Next.Domain.Services.Searcher;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Quasator.Next.Services.Controllers.Search;

/// <summary>
/// Controller for managing search records.
/// </summary>
[ApiController]
[Route("searchRecord")]
[Authorize]
public class SearchRecordController : ControllerBase
{
    private readonly ISearchRecordService _searchRecordService;

    /// <summary>
    /// Initializes a new instance of the <see cref="SearchRecordController"/> class.
    /// </summary>
    /// <param name="searchRecordService">The search record service.</param>
    public SearchRecordController(ISearchRecordService searchRecordService)
    {
        _searchRecordService = searchRecordService ?? throw new ArgumentNullException(nameof(searchRecordService));
    }

    /// <summary>
    /// Retrieves search records for a user.
    /// </summary>
    /// <returns>An IActionResult containing a list of search records.</returns>
    [HttpGet("getSearchRecords")]
    [Authorize(Policy = "View search history")]
    public IActionResult GetSearchRecords()
    {
        var session = HttpContext.GetSession();
        // The fallback chain must stay the same as the one used when saving searches in
        // SearcherController.Search.
        var username = !string.IsNullOrWhiteSpace(session.UserName)
            ? session.UserName
            : (!string.IsNullOrWhiteSpace(session.AdUser) ? session.AdUser : session.Engine?.ActiveADUser ?? "UnknownUser");

        var records = _searchRecordService.GetSearchRecords(username);
        // A user with no history gets 404 instead of an empty list.
        return records?.Count > 0 ? Ok(records) : NotFound();
    }
}
