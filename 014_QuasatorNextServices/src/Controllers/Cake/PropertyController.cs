/*
 * Lets authenticated callers read a named property of an artifact and set a boolean property, both
 * through the injected property repository. Setting can also append a text entry to the property's
 * history through a second repository call, built from the caller's session. Reading and setting
 * both map a repository failure to a 404 carrying its error.
 */
using Domain.Repository.Artifacts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Cake;

/// <summary>
/// Controller for managing properties
/// </summary>
[Route("property")]
[Authorize]
public class PropertyController : ControllerBase
{
    private readonly IPropertyRepository _propertyRepository;

    private readonly ILogger<PropertyController> _logger;
    
    public PropertyController(IPropertyRepository propertyRepository, ILogger<PropertyController> logger)
    {
        _propertyRepository = propertyRepository;
        _logger = logger;
    }
    
    /// <summary>
    /// Sets boolean property saves history changes if needed
    /// </summary>
    [HttpPost("setBooleanProperty")]
    [Authorize(Policy = "Manage row properties")]
    public IActionResult SetBooleanProperty(
        [FromQuery] int artifactId, 
        [FromQuery] string propertyName, 
        [FromQuery] bool propertyValue, 
        [FromQuery] bool saveHistoryChanges,
        [FromQuery] string rationale)
    {
        _logger.LogDebug(
            "Setting boolean property '{PropertyName}' to '{PropertyValue}' for artifact ID {ArtifactId} with saveHistoryChanges={SaveHistoryChanges} and rationale='{Rationale}'",
            propertyName, propertyValue, artifactId, saveHistoryChanges, rationale);

        // The session is read up front but used only to name the user in the history entry:
        // UserName when present, else AdUser.
        var session = HttpContext.GetSession();

        var result = _propertyRepository.SetBooleanPropertyValue(propertyName, artifactId, propertyValue);

        if (result.Result.IsSuccess)
        {
            var property = result.Result.Value;
            
            // Prepare update log
            if(saveHistoryChanges)
            {
                // Each entry starts with an [UPDATE] line stamped with the UTC time and ends with
                // a blank line, so appended entries stay separated.
                var updateLog = $"[UPDATE] {DateTime.UtcNow:yyyy-MM-dd HH:mm:ss} UTC\n" +
                    $"User: {session.UserName ?? session.AdUser}\n" +
                    $"Property: {propertyName} -> {propertyValue}\n" +
                    $"Rationale: {rationale}\n" +
                    "\n";
                
                var historyResult = _propertyRepository.AppendHistoryPropertyValue(propertyName, artifactId, updateLog);
                
                if (historyResult.Result.IsSuccess)
                {
                    property = historyResult.Result.Value;
                }
            }
            return Ok(property);
        }
        
        return NotFound(result.Result.Error);
    }
    
    /// <summary>
    /// Gets property by name
    /// </summary>
    [HttpGet("getProperty")]
    public IActionResult GetProperty(int artifactId, string propertyName)
    {
        _logger.LogDebug("Getting property '{PropertyName}' for artifact ID {ArtifactId}", propertyName, artifactId);
        
        var result = _propertyRepository.GetProperty(propertyName, artifactId);
        
        if (result.Result.IsSuccess)
        {
            return Ok(result.Result.Value);
        }
        
        // Unlike SetBooleanProperty, a failed read is logged at error level before the 404 is
        // returned.
        _logger.LogError("Failed to get property '{PropertyName}' for artifact ID {ArtifactId}: {Error}", propertyName, artifactId, result.Result.Error);
        
        return NotFound(result.Result.Error);
    }
}
