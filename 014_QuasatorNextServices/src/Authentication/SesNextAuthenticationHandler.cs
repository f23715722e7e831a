/*
 * Authenticates a request by a session id rather than by a token. The id comes from the query
 * string or a header and is looked up in SessionManager. The session found is placed in
 * HttpContext.Items under the key that the GetSession extension reads. Claims are then built from
 * that session, and challenges answer with a JSON 401 body.
 */
using System.Security.Claims;
using System.Text.Encodings.Web;
using Cake.Services.Core.Managers;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quasator.Next.Infrastructure.Session;

namespace Quasator.Next.Services.Authentication;

public class SesNextAuthenticationHandler : AuthenticationHandler<AuthenticationSchemeOptions>
{
    /// <summary>
    /// The same key string is used by the JWT handler and by the GetSession extension, so either
    /// handler's session is visible downstream.
    /// </summary>
    private const string SessionItemKey = "SesNextSession";

    public SesNextAuthenticationHandler(
        IOptionsMonitor<AuthenticationSchemeOptions> options,
        ILoggerFactory logger,
        UrlEncoder encoder)
        : base(options, logger, encoder)
    {
    }

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        // Extract session ID from query parameter or header
        var sessionId = Request.Query["sessionId"].FirstOrDefault();
        // The query parameter wins; the X-Session-Id header is read only when the query value is
        // absent or empty.
        if (string.IsNullOrEmpty(sessionId))
        {
            sessionId = Request.Headers["X-Session-Id"].FirstOrDefault();
        }

        // No session ID provided - return NoResult to allow other handlers to try
        if (string.IsNullOrEmpty(sessionId))
        {
            // NoResult, not Fail, so a request without a session id can still be authenticated by
            // another scheme.
            return Task.FromResult(AuthenticateResult.NoResult());
        }

        // Try to retrieve session from SessionManager
        if (!SessionManager.GetSession<SesNextSession>(sessionId, out var session))
        {
            return Task.FromResult(
                AuthenticateResult.Fail("Session not found or expired."));
        }

        // Store session in HttpContext.Items for downstream handlers
        Context.Items[SessionItemKey] = session;

        // Build claims for the authenticated user
        var username = session.UserName;
        // Name falls back from UserName to AdUser to DbUser; e.g. a blank UserName with AdUser set
        // uses AdUser, and if all three are blank the Name claim is an empty string.
        if (string.IsNullOrWhiteSpace(username))
        {
            username = session.AdUser;
        }

        if (string.IsNullOrWhiteSpace(username))
        {
            username = session.DbUser;
        }

        // Here the name identifier is the session id, not the username as in tokens from
        // JwtTokenService.
        var claims = new List<Claim>
        {
            new(ClaimTypes.NameIdentifier, session.Id),
            new(ClaimTypes.Name, username ?? string.Empty),
            new("SesNextSessionId", session.Id)
        };

        // Add module access claims if available
        if (session.AccessLevelForCurrentUser != null)
        {
            // Each entry becomes a claim such as ModuleAccess:{moduleId}, whose value is the
            // access level's ToString().
            foreach (var (moduleId, accessLevel) in session.AccessLevelForCurrentUser)
            {
                claims.Add(new Claim($"ModuleAccess:{moduleId}", accessLevel.ToString()));
            }
        }

        var identity = new ClaimsIdentity(claims, Scheme.Name);
        var principal = new ClaimsPrincipal(identity);
        var ticket = new AuthenticationTicket(principal, Scheme.Name);

        return Task.FromResult(AuthenticateResult.Success(ticket));
    }

    protected override async Task HandleChallengeAsync(AuthenticationProperties properties)
    {
        Response.StatusCode = StatusCodes.Status401Unauthorized;
        Response.ContentType = "application/json";

        var response = new { error = "Authentication required. Please login first." };
        var json = System.Text.Json.JsonSerializer.Serialize(response);

        await Response.WriteAsync(json);
    }
}
