/*
 * Serves the endpoints under sherlock/configuration that read LLM configuration records and toggle
 * AutoDetectContext on the active one. GetAll reads the repository directly. GetActive and the
 * patch ask ILlmConfigurationProvider for the active entity instead. The patch then changes that
 * entity and hands it to the repository's Update. GetActive requires a different authorization
 * policy from the other two actions.
 */
using Domain.Entity;
using Domain.Entity.Entities.Llm;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Domain.Dtos.Sherlock;
using Quasator.Next.Domain.Services.Llm;

namespace Quasator.Next.Services.Controllers.Llm;

[ApiController]
[Route("sherlock/configuration")]
[Authorize]
public class LlmConfigurationController : ControllerBase
{
    /// <summary>
    /// Used for listing all records and for persisting the patched entity.
    /// </summary>
    private readonly IEntityRepository<LlmConfigurationEntity> _llmConfigRepository;
    /// <summary>
    /// Decides which configuration is active. It returns the entity or null, not a Result wrapper.
    /// </summary>
    private readonly ILlmConfigurationProvider _configurationProvider;
    
    public LlmConfigurationController(
        IEntityRepository<LlmConfigurationEntity> llmConfigRepository, ILlmConfigurationProvider configurationProvider)
    {
        _llmConfigRepository = llmConfigRepository ?? throw new ArgumentNullException(nameof(llmConfigRepository));
        _configurationProvider = configurationProvider ?? throw new ArgumentNullException(nameof(configurationProvider));
    }

    /// <summary>
    /// Retrieves all LLM configurations.
    /// </summary>
    /// <returns>An IActionResult containing the list of LlmConfigurationEntity or an ObjectResult with status code 500 on error.</returns>
    [HttpGet]
    [ProducesResponseType(typeof(IEnumerable<LlmConfigurationEntity>), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> GetAll()
    {
        // Every stored configuration is returned, active or not, with no filtering.
        var result = await _llmConfigRepository.GetAll();

        if (result.IsFailure)
        {
            
            // Unlike the chat controller, only Details is sent, with a fixed fallback text when
            // Error or Details is null.
            return StatusCode(StatusCodes.Status500InternalServerError, new { Message = result.Error?.Details ?? "Failed to retrieve LLM configurations." });
        }

        return Ok(result.Value);
    }
    
    /// <summary>
    /// Retrieves the currently active LLM configuration.
    /// Returns 404 Not Found if no active configuration exists.
    /// </summary>
    /// <returns>An IActionResult containing the active LlmConfigurationEntity or a NotFound result.</returns>
    [HttpGet("active")]
    [ProducesResponseType(typeof(LlmConfigurationEntity), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    [Authorize(policy: "Show SVA (Virtual Assistant) ChatCan send Message")]
    public async Task<IActionResult> GetActive()
    {
        var configuration = await _configurationProvider.GetActiveLlmConfigurationEntity();

        if (configuration == null)
        {
            // A null configuration from the provider is the only case that gives 404.
            return NotFound(new { Message = "No active LLM configuration found." });
        }


        return Ok(configuration);
    }

    /// <summary>
    /// Updates the AutoDetectContext flag on the active LLM configuration.
    /// </summary>
    [HttpPatch("active/auto-detect-context")]
    [ProducesResponseType(typeof(LlmConfigurationEntity), StatusCodes.Status200OK)]
    [ProducesResponseType(StatusCodes.Status400BadRequest)]
    [ProducesResponseType(StatusCodes.Status401Unauthorized)]
    [ProducesResponseType(StatusCodes.Status404NotFound)]
    [ProducesResponseType(StatusCodes.Status500InternalServerError)]
    [Authorize(Policy = "View chatManage chats")]
    public async Task<IActionResult> PatchActiveAutoDetectContext([FromBody] UpdateAutoDetectContextDto dto)
    {
        var configuration = await _configurationProvider.GetActiveLlmConfigurationEntity();

        if (configuration == null)
        {
            return NotFound(new { Message = "No active LLM configuration found." });
        }

        // The flag is set on the provider's instance before persisting, and a failed Update below
        // does not undo that assignment.
        configuration.AutoDetectContext = dto.AutoDetectContext;
        
        var updateResult = await _llmConfigRepository.Update(configuration);

        if (updateResult.IsFailure)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, 
                new { Message = updateResult.Error?.Details ?? "Failed to update LLM configuration." });
        }

        // The body is the Value returned by Update, not the local configuration instance.
        return Ok(updateResult.Value);
    }
}
