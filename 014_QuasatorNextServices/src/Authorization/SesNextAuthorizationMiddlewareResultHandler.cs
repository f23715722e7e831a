using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authorization.Policy;
using Microsoft.AspNetCore.Http;

namespace Quasator.Next.Services.Authorization;

/// <summary>
/// Custom authorization result handler that returns JSON responses for 403 Forbidden responses.
/// This replaces the default HTML redirect behavior with structured JSON error responses.
/// </summary>
public class SesNextAuthorizationMiddlewareResultHandler : IAuthorizationMiddlewareResultHandler
{
    /// <summary>
    /// Only forbidden results with a readable failure reason are handled here; every other outcome
    /// is delegated to this framework handler.
    /// </summary>
    private readonly AuthorizationMiddlewareResultHandler _defaultHandler = new();

    public async Task HandleAsync(
        Microsoft.AspNetCore.Http.RequestDelegate next,
        Microsoft.AspNetCore.Http.HttpContext context,
        AuthorizationPolicy policy,
        PolicyAuthorizationResult authorizeResult)
    {
        // Handle 403 Forbidden responses with JSON instead of redirect
        if (authorizeResult.Forbidden && !context.Response.HasStarted)
        {
            // Try to get detailed failure message
            var reason = authorizeResult.AuthorizationFailure?.FailureReasons
                .Select(r => r.Message)
                .FirstOrDefault(reason => !string.IsNullOrWhiteSpace(reason));

            // When no requirement gave a non-blank message, the default handler runs instead, so
            // the authentication scheme's own forbid response is used.
            if (!string.IsNullOrWhiteSpace(reason))
            {
                context.Response.StatusCode = StatusCodes.Status403Forbidden;
                context.Response.ContentType = "application/json";

                var errorResponse = new { error = reason };
                var json = System.Text.Json.JsonSerializer.Serialize(errorResponse);

                // Returning here skips the default handler, so the response is written exactly
                // once.
                await context.Response.WriteAsync(json);
                return;
            }
        }

        // For other cases, use default behavior
        await _defaultHandler.HandleAsync(next, context, policy, authorizeResult);
    }
}
