/*
 * Exposes scraper management over HTTP: listing, fetching one, saving, deleting one or many, and
 * statistics. Each action checks its input and hands the work to the injected scraper manager
 * service. A null or false result is mapped to a 404 or 500 response with an error object. The
 * class-level Authorize attribute requires an authenticated caller for every action. Only the
 * single fetch passes the session's access level to the service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Domain.Dtos.Preservation;
using Quasator.Next.Domain.Services.Preservation;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Alerts;

[ApiController]
[Route("[controller]")]
[Authorize]
public class ScraperController : ControllerBase
{
    private readonly IScraperManagerService _scraperManagerService;

    public ScraperController(IScraperManagerService scraperManagerService)
    {
        _scraperManagerService = scraperManagerService;
    }

    [HttpGet]
    [ProducesResponseType(typeof(List<ScraperDto>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<List<ScraperDto>>> GetAllScrapers()
    {
        return Ok(await _scraperManagerService.GetAllScrapers());
    }

    [HttpGet("{scraperId}")]
    [ProducesResponseType(typeof(ScraperDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<ActionResult<ScraperDto>> GetScraperById(string scraperId)
    {
        // The session supplies the access level that the service receives along with the ID.
        var session = HttpContext.GetSession();

        if (string.IsNullOrWhiteSpace(scraperId))
        {
            return BadRequest(new { error = "Scraper ID is required." });
        }

        var scraper = await _scraperManagerService.GetScraperById(scraperId, session.AccessLevelForCurrentUser);
        // A null result is reported as not found, whatever the service's reason for returning it.
        if (scraper == null)
        {
            return NotFound(new { error = "Scraper not found." });
        }

        return Ok(scraper);
    }

    [HttpPost]
    [ProducesResponseType(typeof(ScraperDto), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<ActionResult<ScraperDto>> SaveScraper([FromBody] ScraperDto request)
    {
        if (request == null)
        {
            return BadRequest(new { error = "Scraper data is required." });
        }
        
        // The save path does not pass the session access level. A null result from the service is
        // treated as a server error rather than a bad request.
        var scraper = await _scraperManagerService.SaveScraper(request);

        if (scraper == null)
            return StatusCode(StatusCodes.Status500InternalServerError,
                new { error = "Cannot save the scraper." });
        
        return Ok(scraper);
    }

    [HttpDelete("{scraperId}")]
    [ProducesResponseType(StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<IActionResult> DeleteScraper(string scraperId)
    {
        if (string.IsNullOrWhiteSpace(scraperId))
        {
            return BadRequest(new { error = "Scraper ID is required." });
        }

        var result = await _scraperManagerService.DeleteScraper(scraperId);

        // False from the service is read as not found, so any other cause of a failed delete also
        // yields 404.
        if (!result)
        {
            return NotFound(new { error = "Scraper not found." });
        }

        return Ok(new { message = "Scraper deleted successfully." });
    }

    /// <summary>
    /// The literal batch segment outranks the {scraperId} template in routing, so DELETE on
    /// Scraper/batch reaches this action and not DeleteScraper with the ID batch.
    /// </summary>
    [HttpDelete("batch")]
    [ProducesResponseType(StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    public async Task<IActionResult> DeleteScrapers([FromBody] List<string> scraperIds)
    {
        // An empty array is refused here, so the service is never called with nothing to delete.
        if (scraperIds == null || scraperIds.Count == 0)
        {
            return BadRequest(new
                { error = "No scraper IDs provided. Please provide a list of scraper IDs to delete." });
        }

        var result = await _scraperManagerService.DeleteScrapers(scraperIds);

        // A single false covers the whole batch, so the response does not say which IDs failed.
        if (!result)
        {
            return StatusCode(StatusCodes.Status500InternalServerError,
                new { error = "Cannot delete all scrapers." });
        }

        return Ok(new { message = "Scrapers deleted successfully." });
    }

    /// <summary>
    /// The literal statistics segment is matched ahead of the {scraperId} template for GET
    /// requests.
    /// </summary>
    [HttpGet("statistics")]
    [ProducesResponseType(typeof(ScraperStatistics), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    public async Task<ActionResult<ScraperStatistics>> GetScraperStatistics()
    {
        return Ok(await _scraperManagerService.GetScraperStatistics());
    }
}
