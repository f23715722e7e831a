/*
 * Returns to anonymous callers the keys under the "Tools" configuration section whose values parse
 * as boolean true.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Quasator.Next.Services.Controllers;

[ApiController]
[Route("tools")]
[AllowAnonymous] // This controller specifically allows anonymous access
public class ToolsController : ControllerBase
{
    private readonly IConfiguration _configuration;
    private readonly ILogger<ToolsController> _logger;

    public ToolsController(
        IConfiguration configuration,
        ILogger<ToolsController> logger)
    {
        _configuration = configuration;
        _logger = logger;
    }

    [HttpGet]
    [Route("getTools")]
    public IActionResult GetTools()
    {
        var toolsSection = _configuration.GetSection("Tools");

        // bool.TryParse ignores case, so "True" counts. "yes", empty values and nested sections
        // fail the parse and are left out, and a missing section gives an empty list.
        var trueEntries = toolsSection.GetChildren()
            .Where(t => bool.TryParse(t.Value, out var result) && result)
            .Select(t => t.Key)
            .ToList();

        return Ok(trueEntries);
    }
}
