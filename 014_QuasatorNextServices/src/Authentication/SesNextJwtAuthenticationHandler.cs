/*
 * Each request goes through ExtractToken, JwtTokenService.Validate, the session cache and the
 * session initializer in that order. A missing token yields NoResult. An invalid token, a missing
 * username, a cache exception or a null session yields Fail. The ticket carries the token's own
 * claims, while the session itself travels only through HttpContext.Items. Challenge and forbid
 * write short JSON error bodies.
 */
using System.Security.Claims;
using System.Text.Encodings.Web;
using Cake.Services.Core.Managers;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Services.Session;

namespace Quasator.Next.Services.Authentication;

/// <summary>
/// Authenticates requests by a JWT taken from the bearer header or the session cookie,
/// resolves the user's session through <see cref="SesNextSessionCache"/> and stores it
/// in <c>HttpContext.Items["SesNextSession"]</c> for downstream handlers.
/// </summary>
public class SesNextJwtAuthenticationHandler : AuthenticationHandler<AuthenticationSchemeOptions>
{
    /// <summary>
    /// Same key as the session-id handler and the GetSession extension, so downstream code finds
    /// the session whichever handler set it.
    /// </summary>
    private const string SessionItemKey = "SesNextSession";
    // The name identifier claim type, which JwtTokenService.IssueToken writes with the username.
    private const string UsernameClaimType = "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier";

    private readonly JwtTokenService _jwtTokenService;
    private readonly SesNextSessionCache _sessionCache;
    private readonly SesNextSessionInitializer _sessionInitializer;

    public SesNextJwtAuthenticationHandler(
        IOptionsMonitor<AuthenticationSchemeOptions> options,
        ILoggerFactory loggerFactory,
        UrlEncoder encoder,
        JwtTokenService jwtTokenService,
        SesNextSessionCache sessionCache,
        SesNextSessionInitializer sessionInitializer)
        : base(options, loggerFactory, encoder)
    {
        _jwtTokenService = jwtTokenService;
        _sessionCache = sessionCache;
        _sessionInitializer = sessionInitializer;
    }

    protected override async Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        // No token means NoResult, so another scheme may still authenticate. A bare 'Bearer '
        // header also lands here as an empty string, and the cookie is not tried in that case.
        var token = ExtractToken();
        if (string.IsNullOrEmpty(token))
        {
            return AuthenticateResult.NoResult();
        }

        // Validate returns null for malformed, wrongly signed, foreign-issuer or expired tokens,
        // so all of these surface as this one failure.
        var principal = _jwtTokenService.Validate(token);
        if (principal?.Identity == null || !principal.Identity.IsAuthenticated)
        {
            return AuthenticateResult.Fail("Invalid or expired token.");
        }

        var username = principal.FindFirstValue(UsernameClaimType);
        if (string.IsNullOrWhiteSpace(username))
        {
            return AuthenticateResult.Fail("Token does not contain a username claim.");
        }

        SesNextSession? session;
        try
        {
            // Tokens issued without a device id pass an empty string, so the cache never receives
            // null here.
            var deviceId = principal.FindFirst("device_id")?.Value ?? string.Empty;
            session = await _sessionCache.GetOrCreateAsync(username, deviceId);
        }
        catch (Exception ex)
        {
            // Any exception from the cache is logged with the username and becomes a failed result
            // instead of escaping the authentication middleware.
            Logger.LogError(ex, "Failed to resolve SesNextSession for {User}", username);
            return AuthenticateResult.Fail("Unable to initialise user session.");
        }

        if (session == null)
        {
            return AuthenticateResult.Fail("SesNextSession could not be created.");
        }

        // Runs on every authenticated request once a session is found; unlike the cache lookup,
        // its exceptions are not caught here.
        await _sessionInitializer.InitializeAsync(session, username);

        Context.Items[SessionItemKey] = session;

        // The identity is rebuilt under this scheme's name from the validated token's claims, so
        // isAdmin and device_id reach authorization while session data does not become claims.
        var identity = new ClaimsIdentity(principal.Claims, Scheme.Name);
        var ticket = new AuthenticationTicket(new ClaimsPrincipal(identity), Scheme.Name);
        return AuthenticateResult.Success(ticket);
    }

    protected override async Task HandleChallengeAsync(AuthenticationProperties properties)
    {
        Response.StatusCode = StatusCodes.Status401Unauthorized;
        Response.ContentType = "application/json";

        var response = new { error = "Authentication required. Please login first." };
        var json = System.Text.Json.JsonSerializer.Serialize(response);

        await Response.WriteAsync(json);
    }

    protected override async Task HandleForbiddenAsync(AuthenticationProperties properties)
    {
        Response.StatusCode = StatusCodes.Status403Forbidden;
        Response.ContentType = "application/json";

        var response = new { error = "You do not have permission to perform this operation." };
        var json = System.Text.Json.JsonSerializer.Serialize(response);

        await Response.WriteAsync(json);
    }

    private string? ExtractToken()
    {
        var authHeader = Request.Headers.Authorization.FirstOrDefault();
        if (!string.IsNullOrWhiteSpace(authHeader) &&
            authHeader.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
        {
            // The scheme match ignores case and the rest is trimmed, e.g. 'bearer  abc ' yields
            // 'abc'. The header is preferred over the cookie when both are present.
            return authHeader["Bearer ".Length..].Trim();
        }

        if (Request.Cookies.TryGetValue(_jwtTokenService.CookieName, out var cookieToken) &&
            !string.IsNullOrWhiteSpace(cookieToken))
        {
            return cookieToken;
        }

        return null;
    }
}
