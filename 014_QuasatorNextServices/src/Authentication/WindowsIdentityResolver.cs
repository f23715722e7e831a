using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Quasator.Next.Infrastructure.Utils;

namespace Quasator.Next.Services.Authentication;

/// <summary>
/// Resolves the authenticated Windows/AD identity for downstream providers when no
/// username has been provided explicitly.
/// </summary>
public static class WindowsIdentityResolver
{
    /// <summary>
    /// Returns the normalized Windows username (including the domain prefix when present)
    /// when the current request is authenticated via Windows integrated authentication.
    /// Otherwise returns null.
    /// </summary>
    public static string? GetWindowsUserName(HttpContext context)
    {
        ArgumentNullException.ThrowIfNull(context);

        var identity = context.User?.Identity;
        if (identity is null || !identity.IsAuthenticated)
        {
            return null;
        }

        if (!UserNameNormalizer.IsWindowsAuthenticationType(identity.AuthenticationType))
        {
            return null;
        }

        var rawName = identity.Name;
        if (string.IsNullOrWhiteSpace(rawName))
        {
            return null;
        }

        // A name that normalizes to empty is reported as null, not as an empty string.
        var normalized = UserNameNormalizer.Normalize(rawName);
        return string.IsNullOrEmpty(normalized) ? null : normalized;
    }

    /// <summary>
    /// Returns the Windows identity's name as reported by the server, trimmed but not
    /// normalized.
    ///
    /// Returns null when the request is not Windows-authenticated or the name is empty.
    /// Callers should fall back to the logon name rather than to an empty string, so a
    /// login is still attributed.
    /// </summary>
    public static string? GetWindowsFullName(HttpContext context)
    {
        ArgumentNullException.ThrowIfNull(context);

        var identity = context.User?.Identity;
        if (identity is null || !identity.IsAuthenticated)
        {
            return null;
        }

        if (!UserNameNormalizer.IsWindowsAuthenticationType(identity.AuthenticationType))
        {
            return null;
        }

        var fullName = identity.Name;
        return string.IsNullOrWhiteSpace(fullName) ? null : fullName.Trim();
    }

    /// <summary>
    /// True when the current request is authenticated via Windows integrated authentication.
    /// </summary>
    public static bool HasWindowsIdentity(HttpContext context) =>
        GetWindowsUserName(context) is not null;

    /// <summary>
    /// True for any authenticated identity that did not come from Windows authentication, including
    /// session-id principals.
    /// </summary>
    public static bool IsJwtPrincipal(ClaimsPrincipal? principal) =>
        principal?.Identity?.IsAuthenticated == true &&
        !UserNameNormalizer.IsWindowsAuthenticationType(principal.Identity!.AuthenticationType);

    /// <summary>
    /// Reads the scheme of the <c>Authorization</c> header, that is the text before the
    /// first space. Returns null when the header is absent or blank.
    /// </summary>
    public static string? GetAuthorizationScheme(HttpContext context)
    {
        ArgumentNullException.ThrowIfNull(context);

        var header = context.Request.Headers.Authorization.FirstOrDefault();
        if (string.IsNullOrWhiteSpace(header))
        {
            return null;
        }

        var index = header.IndexOf(' ');
        // With no space, or a leading space, the whole header is taken as the scheme.
        var scheme = index > 0 ? header[..index] : header;
        return scheme.Trim();
    }
}
