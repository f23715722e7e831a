using Quasator.Next.Services.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Quasator.Next.Services.Controllers.Security;

/// <summary>
/// Controller to check rights of the current user's security profile
/// </summary>
[ApiController]
[Route("security")]
[Authorize]
public class SecurityController : ControllerBase
{
    
    /// <summary>
    /// Method to check if right "Manage traces" exists in the current user's security profile
    /// </summary>
    [HttpGet("manageTraces")]
    [Authorize(Policy = "Manage traces")]
    public IActionResult ManageTraces()
    {
        // Each endpoint does nothing itself: a 200 means the policy passed, and a denied policy is
        // answered by the authorization layer before the body runs.
        return Ok();
    }

    /// <summary>
    /// Method to check if right "Add requirement from Engineering Studio" exists in the current user's security profile
    /// </summary>
    [HttpGet("createWorkproduct")]
    [Authorize(Policy = "Add requirement from Engineering Studio")]
    public IActionResult CreateWorkproduct()
    {
        return Ok();
    }

    /// <summary>
    /// Method to check if right "Edit requirement from Engineering Studio" exists in the current user's security profile
    /// </summary>
    [HttpGet("editWorkproduct")]
    [Authorize(Policy = "Edit requirement from Engineering Studio")]
    public IActionResult EditWorkproduct()
    {
        // The route names say workproduct while the policy names say requirement; callers use the
        // route, and the policy string must match the registered policy exactly.
        return Ok();
    }
    
    /// <summary>
    /// Method to check if right "Manage Notebooks" exists in the current user's security profile
    /// </summary>
    [HttpGet("manageNotebook")]
    [Authorize(Policy = "Manage Notebooks")]
    public IActionResult ManageNotebook()
    {
        return Ok();
    }
    
    /// <summary>
    /// Method to check if right "Search content" exists in the current user's security profile
    /// </summary>
    [HttpGet("canSearch")]
    [Authorize(Policy = "Search content")]
    public IActionResult CanSearch()
    {
        // This checks the same "Search content" policy that guards the search endpoints, so a
        // client can test it before searching.
        return Ok();
    }
}
