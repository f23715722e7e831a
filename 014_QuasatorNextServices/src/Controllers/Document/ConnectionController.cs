/*
 * Serves read-only connection queries over HTTP under the "connection" route, and [Authorize] on
 * the class covers every action. Each action reads the session from HttpContext and takes the
 * current user's access levels. It passes them, with any ids from the request, to the injected
 * IConnectionService. A switch then maps the service result to a response: success gives 200 with
 * the value, and failure gives 500, except in the by-id lookup, which answers 404. The controller
 * holds no state besides the service reference.
 */
using Cake.Enums;
using Cake.Next.Domain.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Quasator.Next.Domain.Dtos.Connection;
using Quasator.Next.Domain.Services.Document;
using Quasator.Next.Services.Authentication;

namespace Quasator.Next.Services.Controllers.Document
{
    [ApiController]
    [Route("connection")]
    [Authorize]
    public class ConnectionController(IConnectionService connectionService) : ControllerBase
    {
        /// <summary>
        /// The null check throws while the controller is being built, so a missing service fails at
        /// construction rather than on the first request.
        /// </summary>
        private readonly IConnectionService _connectionService = connectionService ?? throw new ArgumentNullException(nameof(connectionService));

        /// <summary>
        /// Gets all connections.
        /// </summary>
        /// <returns>List of connections.</returns>
        [HttpGet]
        [ProducesResponseType(typeof(IEnumerable<ConnectionDto>), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        public async Task<IActionResult> GetConnections()
        {
            // The access levels read here go to the service with the query; this controller does
            // no filtering of its own.
            var session = HttpContext.GetSession();
            var userAccessLevels = session.AccessLevelForCurrentUser;

            // Both flags are fixed here, so a caller of this endpoint cannot change them.
            var result = await _connectionService.GetConnections(userAccessLevels, withDetails: true, isResultInfluencingRequest: false);

            // Any non-success result becomes a 500; if Error is null, the body carries a null
            // error field.
            return result switch
            {
                var r when r.IsSuccess => Ok(r.Value),
                var r => StatusCode(StatusCodes.Status500InternalServerError, new { error = r.Error?.ToString() })
            };
        }

        /// <summary>
        /// Gets a connection by id.
        /// </summary>
        /// <param name = "id" > Connection id.</param>
        /// <returns>Connection data.</returns>
        [HttpGet("{id}")]
        [ProducesResponseType(typeof(ConnectionDto), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status404NotFound)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        public async Task<IActionResult> GetConnectionById(int id)
        {
            var session = HttpContext.GetSession();
            var userAccessLevels = session.AccessLevelForCurrentUser;

            var result = await _connectionService.GetConnectionById(id, userAccessLevels);

            // Success alone is not enough for a 200: the value must be non-null and hold at least
            // one entry in ModulesIds or ModuleDtos. For example, a connection with an empty
            // ModulesIds and a null ModuleDtos gets a 404 with the "has no modules" message,
            // because the null-conditional Count comparison yields false. Failures also map to
            // 404, using the error text or a fallback message.
            return result switch
            {
                var r when r.IsSuccess
                        && r.Value != null
                        && ((r.Value.ModulesIds != null
                        && r.Value.ModulesIds.Count > 0)
                        || r.Value.ModuleDtos?.Count > 0) => Ok(r.Value),
                var r when r.IsSuccess => NotFound(new { error = $"Connection with id {id} not found or has no modules." }),
                var r => NotFound(new { error = r.Error?.ToString() ?? "Connection not found." })
            };
        }

        /// <summary>
        /// Gets connections id.
        /// </summary>
        /// <returns>List of connections id.</returns>
        [HttpGet("by-module/{moduleId}")]
        [ProducesResponseType(typeof(IEnumerable<int>), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        public async Task<IActionResult> GetConnectionsIdByModuleId(int moduleId)
        {
            var session = HttpContext.GetSession();
            var userAccessLevels = session.AccessLevelForCurrentUser;

            var result = await _connectionService.GetConnectionsIdByModuleId(moduleId, userAccessLevels);

            // A successful but null value is replaced by an empty sequence, so the client receives
            // an empty JSON array.
            return result switch
            {
                var r when r.IsSuccess => Ok(r.Value ?? Enumerable.Empty<int>()),
                var r => StatusCode(StatusCodes.Status500InternalServerError, new { error = r.Error?.ToString() })
            };
        }

        /// <summary>
        /// Gets connections by a list of connection ids.
        /// </summary>
        /// <param name="ids">List of connection ids.</param>
        /// <returns>List of connections.</returns>
        [HttpPost("by-ids")]
        [ProducesResponseType(typeof(IEnumerable<ConnectionDto>), StatusCodes.Status200OK)]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        [ProducesResponseType(StatusCodes.Status401Unauthorized)]
        public async Task<IActionResult> GetConnectionsByIds([FromBody] int[] ids)
        {
            // A null or empty array is rejected with a 400 before the session or the service is
            // touched.
            if (ids == null || ids.Length == 0)
            {
                return BadRequest(new { error = "ids must be a non-empty array." });
            }

            var session = HttpContext.GetSession();
            var userAccessLevels = session.AccessLevelForCurrentUser;

            var result = await _connectionService.GetConnectionsByIds(ids, userAccessLevels);

            // A null success value becomes an empty list here too, and any failure becomes a 500.
            return result switch
            {
                var r when r.IsSuccess => Ok(r.Value ?? Enumerable.Empty<ConnectionDto>()),
                var r => StatusCode(StatusCodes.Status500InternalServerError, new { error = r.Error?.ToString() })
            };
        }

    }
}
