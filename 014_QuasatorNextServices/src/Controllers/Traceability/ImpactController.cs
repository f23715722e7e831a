using Domain.Services.Traceability;
using Quasator.Next.Services.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Quasator.Next.Services.Controllers.Traceability;

/// <summary>
/// Provides API endpoints for retrieving impact analysis across entities in the platform.
/// </summary>
[ApiController]
[Route("impact")]
[Authorize]
public class ImpactController : ControllerBase
{
    private readonly IImpactAnalysisService _impactAnalysisService;

    public ImpactController(IImpactAnalysisService impactAnalysisService)
    {
        _impactAnalysisService = impactAnalysisService ?? throw new ArgumentNullException(nameof(impactAnalysisService));
    }
    
    /// <summary>
    /// Retrieves impact analysis for a specific document.
    /// </summary>
    /// <param name="id">The ID of the document to analyze</param>
    /// <returns>Returns an overview of how the document is connected to other documents, workproducts, and users.</returns>
    [HttpGet("document/{id}")]
    [Authorize(Policy = "Show universal impact analysis")]
    public async Task<IActionResult> GetDocumentImpact(int id)
    {
        var session = HttpContext.GetSession();
        // Access levels per module are passed so the overview only reflects modules the current
        // user may see.
        var result = await _impactAnalysisService.GetDocumentImpactOverview(documentId: id, accessLevelPerModule: session.AccessLevelForCurrentUser);
        
        // Unlike the version endpoints, a null result is not checked here; the service is expected
        // always to return a result object. Any failure becomes a 500 with the error text in a
        // plain string body.
        if (result.IsSuccess)
            return Ok(result.Value);
        
        return StatusCode(StatusCodes.Status500InternalServerError, 
            $"Failed to retrieve document impact: {result.Error}");
    }
    
    /// <summary>
    /// Retrieves impact analysis for a specific element.
    /// </summary>
    /// <param name="id">The ID of the element to analyze</param>
    /// <returns>Returns an overview of how the element is connected to other elements, traceability links, and documents.</returns>
    [HttpGet("element/{id}")]
    [Authorize(Policy = "Show impact analysis")]
    public async Task<IActionResult> GetElementImpact(int id)
    {
        // The id is not validated here; zero or negative values reach the service as given.
        var session = HttpContext.GetSession();
        var result = await _impactAnalysisService.GetElementImpactOverview(id, accessLevelPerModule: session.AccessLevelForCurrentUser);
        
        if (result.IsSuccess)
            return Ok(result.Value);
        
        // This message says "document" although the request is for an element, so logs and clients
        // will see the same wording for both endpoints.
        return StatusCode(StatusCodes.Status500InternalServerError, 
            $"Failed to retrieve document impact: {result.Error}");
    }


    /// <summary>
    /// Retrieves impact analysis for a traceability project.
    /// </summary>
    /// <param name="id">The ID of the traceability project to analyze.</param>
    [HttpGet("project/{id}")]
    [Authorize(Policy = "Show universal impact analysis")]
    public async Task<IActionResult> GetTraceabilityProjectImpact(int id)
    {
        var session = HttpContext.GetSession();
        var result = await _impactAnalysisService.GetTraceabilityProjectImpactOverview(id, accessLevelPerModule: session.AccessLevelForCurrentUser);

        if (result.IsSuccess)
            return Ok(result.Value);

        return StatusCode(StatusCodes.Status500InternalServerError,
            $"Failed to retrieve traceability project impact: {result.Error}");
    }
}
