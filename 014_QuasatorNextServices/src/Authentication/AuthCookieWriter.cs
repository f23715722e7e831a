using Microsoft.AspNetCore.Http;
using Quasator.Next.Domain.Configuration;

namespace Quasator.Next.Services.Authentication;

/// <summary>
/// Writes the SES session cookie to the response. The attributes of that cookie
/// decide whether the browser keeps it at all, so centralising this gives the
/// login endpoint and the Windows-SSO endpoint the same, tested policy.
/// </summary>
/// <remarks>
/// A plain-HTTP URL cannot carry a <c>Secure</c> cookie, and <c>SameSite=None</c>
/// is only honoured together with <c>Secure</c>. Both attributes therefore follow
/// whether the request arrived over HTTPS, or the configured cookie policy.
/// </remarks>
public static class AuthCookieWriter
{
    public static void Append(
        HttpContext context,
        string cookieName,
        string token,
        DateTime expiresAtUtc,
        AuthenticationOptions? options = null)
    {
        ArgumentNullException.ThrowIfNull(context);
        // Secure and SameSite must agree: a browser drops SameSite=None without Secure.
        var secure = IsHttps(context, options);

        var cookie = new CookieOptions
        {
            HttpOnly = true,
            Secure = secure,
            // None is only honoured over HTTPS; over plain HTTP, Lax keeps the cookie
            // for same-origin requests.
            SameSite = secure ? SameSiteMode.None : SameSiteMode.Lax,
            Expires = new DateTimeOffset(DateTime.SpecifyKind(expiresAtUtc, DateTimeKind.Utc)),
            Path = "/"
        };

        // An invalid cookie name makes this append silently produce no header; JwtOptionsValidator
        // rejects such names at startup.
        context.Response.Cookies.Append(cookieName, token, cookie);
    }

    /// <summary>
    /// Clears the session cookie. A cookie is removed only by a response carrying the
    /// same name, path and security attributes it was set with, so this repeats those
    /// rather than sending a lone expiry the browser would simply ignore.
    /// </summary>
    public static void Expire(
        HttpContext context,
        string cookieName,
        AuthenticationOptions? options = null)
    {
        ArgumentNullException.ThrowIfNull(context);
        // The same secure decision as Append, so the expiring cookie matches the attributes the
        // browser stored.
        var secure = IsHttps(context, options);

        context.Response.Cookies.Append(cookieName, string.Empty, new CookieOptions
        {
            HttpOnly = true,
            Secure = secure,
            SameSite = secure ? SameSiteMode.None : SameSiteMode.Lax,
            Expires = DateTimeOffset.UtcNow.AddDays(-1),
            Path = "/"
        });
    }

    /// <summary>
    /// Whether the inbound request arrived over HTTPS, which is what decides both the
    /// <c>Secure</c> flag and whether <c>SameSite=None</c> will be honoured.
    /// </summary>
    public static bool IsHttps(HttpContext context, AuthenticationOptions? options = null)
    {
        ArgumentNullException.ThrowIfNull(context);

        // The explicit policy always wins; detection is only for "Auto".
        switch (options?.CookieSecure ?? CookieSecureMode.Auto)
        {
            case CookieSecureMode.Always:
                return true;
            case CookieSecureMode.Never:
                return false;
        }

        // Only reached for Auto or when no options are given.
        if (context.Request.IsHttps)
        {
            return true;
        }

        // Behind TLS termination Request.IsHttps is false on the inner hop yet the
        // client still speaks HTTPS.
        var forwardedProto = context.Request.Headers["X-Forwarded-Proto"].FirstOrDefault();
        if (!string.IsNullOrWhiteSpace(forwardedProto))
        {
            // The header may carry a comma separated list of hops; the original
            // client protocol is the first entry.
            var first = forwardedProto.Split(',')[0].Trim();
            if (first.Equals("https", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        // A missing or non-https forwarded header counts as plain HTTP, giving a Lax, non-Secure
        // cookie.
        return false;
    }

    /// <summary>
    /// Describes the Set-Cookie the response will carry with the value redacted, for
    /// diagnostic logging. Returns <c>&lt;none&gt;</c> when nothing has been written.
    /// </summary>
    public static string DescribeEmittedCookie(HttpContext context)
    {
        ArgumentNullException.ThrowIfNull(context);

        // Only the first Set-Cookie header is described; later cookies on the same response are
        // ignored.
        var header = context.Response.Headers["Set-Cookie"].FirstOrDefault();
        if (string.IsNullOrEmpty(header))
        {
            return "<none>";
        }

        var equals = header.IndexOf('=');
        if (equals < 0)
        {
            return "<malformed>";
        }

        // Keep the attribute tokens; drop the token itself.
        var firstSemicolon = header.IndexOf(';', equals);
        // When there is no semicolon, the result is just "name=<redacted>".
        var attributes = firstSemicolon < 0 ? string.Empty : header[firstSemicolon..];
        return $"{header[..(equals + 1)]}<redacted>{attributes}";
    }
}
