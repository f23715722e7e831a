using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Quasator.Next.Infrastructure.Utils;

/// <summary>
/// Per-install values read from files beside the application binaries, each falling back to
/// configuration when its file is missing or blank.
/// </summary>
public static class InstallationIdentity
{
    /// <summary>
    /// File, next to SesNext.Web.dll, whose content is the installation
    /// identity (a stable slug; trimmmed). Optional: when missing, the
    /// identity is unknown, and resolution falls back to configuration, exactly
    /// as before.
    /// </summary>
    public const string SiteNameFileName = "sitename.txt";

    /// <summary>
    /// Dedicated JWT-signing-key file, next to SesNext.Web.dll. When present
    /// with non-blank content, it wins over the appsettings value (never ship
    /// a key in appsettings). Reused across every restart of the same install.
    /// </summary>
    public const string SigningKeyFileName = "jwt.key";

    /// <summary>
    /// Cookie name used when no site name is available and the configured
    /// name is the historical default. Kept for backwards compatibility with
    /// installations that have never been given a distinct name.
    /// </summary>
    public const string DefaultAuthCookieName = "auth";

    private const string DerivedCookiePrefix = "auth_";
    private const int MaxSiteTokenLength = 48;
    private const int HashSuffixLength = 6;

    /// <summary>
    /// Lazy reads each file once per process, so editing sitename.txt or jwt.key takes effect only
    /// after a restart.
    /// </summary>
    private static readonly Lazy<string> _siteName = new(() => ReadSiteNameFrom(AppContext.BaseDirectory));
    private static readonly Lazy<string> _signingKey = new(() => ReadSigningKeyFrom(AppContext.BaseDirectory));

    /// <summary>
    /// The deployment's installation identity, read once per process from
    /// sitename.txt. Stable across restarts, unique per deployment.
    /// </summary>
    public static string SiteName => _siteName.Value;

    /// <summary>
    /// The deployment-bound JWT signing key from jwt.key, read once per
    /// process. Blank when the file is missing or empty.
    /// </summary>
    public static string SigningKey => _signingKey.Value;

    /// <summary>
    /// False when sitename.txt is missing, unreadable or holds only whitespace.
    /// </summary>
    public static bool HasSiteMarker => !string.IsNullOrWhiteSpace(SiteName);

    /// <summary>
    /// Picks the auth cookie name for this installation.
    /// <para>
    /// When <paramref name="configuredName"/> is blank or equal to the historical
    /// default ("auth"), AND a site name is available, the cookie becomes
    /// <c>"auth_" + SiteName</c> so every installation owns a distinct cookie.
    /// That prevents one installation's login from being sent to a sibling site
    /// and used to read its database (cross-installation identity confusion).
    /// </para>
    /// <para>
    /// Once a cookie exists for a given site name, that name is stable across
    /// restarts and across the whole installation's code paths: login, validate,
    /// resolve, and MVC authentication all see the same cookie name.
    /// </para>
    /// <para>
    /// A configured name other than the default is returned unchanged.
    /// </para>
    /// </summary>
    public static string ResolveAuthCookieName(string configuredName)
        => ResolveAuthCookieName(configuredName, SiteName);

    /// <summary>
    /// Resolve auth cookie name based on the installation identity name.
    /// <para>
    /// Also received as a parameter, so the tests can cover the resolution logic without
    /// depending of the deployment state.
    /// </para>
    /// </summary>
    public static string ResolveAuthCookieName(string configuredName, string siteName)
    {
        // A null configured name counts as blank and gets the same treatment as the default
        // "auth".
        var configured = (configuredName ?? string.Empty).Trim();

        // Only a non-blank name that differs from "auth", ignoring case, is returned as
        // configured. "AUTH" is still replaced by a derived name.
        if (configured.Length > 0
            && !string.Equals(configured, DefaultAuthCookieName, StringComparison.OrdinalIgnoreCase))
        {
            // This value is returned without IsValidCookieName, so callers must validate it
            // themselves.
            return configured;
        }

        if (string.IsNullOrWhiteSpace(siteName)) return DefaultAuthCookieName;

        // Example: site "north-01" gives "auth_north-01". Site "north 01" gives "auth_north_01_"
        // plus six hex characters, because a space was replaced.
        return DerivedCookiePrefix + BuildSiteToken(siteName);
    }

    /// <summary>
    /// Picks the JWT signing key for this deployment.
    /// <para>
    /// The dedicated jwt.key file wins over the appsettings value. This lets
    /// operators ship a deployment-bound key without touching appsettings.
    /// When jwt.key is missing or blank, falls back to the
    /// configured value, so installs that still use appsettings are unaffected.
    /// </para>
    /// </summary>
    public static string ResolveSigningKey(string configuredKey)
        => string.IsNullOrWhiteSpace(SigningKey) ? (configuredKey ?? string.Empty) : SigningKey;

    /// <summary>
    /// RFC 6265 token constraint: cookie names may not contain control chars,
    /// spaces, or any of <c>()&lt;&gt;@,;:\"/[]?={}</c>. Used to reject
    /// malformed values from env vars or appsettings before they reach the
    /// <see cref="CookieBuilder"/>.
    /// </summary>
    public static bool IsValidCookieName(string cookieName)
    {
        if (string.IsNullOrWhiteSpace(cookieName)) return false;
        foreach (var c in cookieName)
        {
            if (!IsCookieTokenChar(c)) return false;
        }
        return true;
    }

    /// <summary>
    /// The hash suffix keeps sanitized or truncated names apart. "a b" and "a;b" both sanitize to
    /// "a_b", but they hash to different suffixes.
    /// </summary>
    private static string BuildSiteToken(string siteName)
    {
        var trimmed = siteName.Trim();
        var sb = new StringBuilder(trimmed.Length);
        // An empty trimmed name counts as changed, so it still gets a suffix. The public caller
        // already rejects blank names first.
        var changed = trimmed.Length == 0;
        foreach (var c in trimmed)
        {
            if (IsCookieTokenChar(c))
            {
                sb.Append(c);
            }
            else
            {
                sb.Append('_');
                changed = true;
            }
        }

        var token = sb.ToString();
        // Caps the readable part at 48 characters. With the 7-character "_xxxxxx" suffix the token
        // is at most 55, and the whole cookie name at most 60.
        if (token.Length > MaxSiteTokenLength)
        {
            token = token.Substring(0, MaxSiteTokenLength);
            changed = true;
        }

        // The hash is taken from the trimmed original, not the sanitized token, so distinct inputs
        // with the same 48-character prefix still differ.
        if (changed) token += "_" + HashSuffix(trimmed);
        return token;
    }

    private static bool IsCookieTokenChar(char c)
    {
        // Rejects space, control characters and everything from DEL upward, so every non-ASCII
        // character fails.
        if (c <= 0x20 || c >= 0x7F) return false;
        return "()<>@,;:\\\"/[]?={}".IndexOf(c) < 0;
    }

    private static string HashSuffix(string value)
    {
        var bytes = SHA256.HashData(Encoding.UTF8.GetBytes(value));
        // Keeps the first 6 hex characters, which are 24 bits of the SHA-256 digest.
        return Convert.ToHexString(bytes).ToLowerInvariant()[..HashSuffixLength];
    }

    /// <summary>
    /// Reads the site name from <paramref name="baseDirectory"/>/<see
    /// cref="SiteNameFileName"/>, trimmed. Null when the file is absent.
    /// Parameterized for testability; production code uses <see cref="SiteName"/>.
    /// </summary>
    public static string ReadSiteNameFrom(string baseDirectory)
    {
        // Any I/O or permission error reads as "no site name". The cookie then falls back to
        // "auth" instead of failing startup.
        try
        {
            var path = Path.Combine(baseDirectory, SiteNameFileName);
            // The result is trimmed but may be empty. HasSiteMarker and the cookie resolver treat
            // empty and null the same.
            return File.Exists(path) ? File.ReadAllText(path)?.Trim() : null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Reads the signing key from <paramref name="baseDirectory"/>/<see
    /// cref="SigningKeyFileName"/>, trimmed. Null when the file is absent or
    /// empty. Parameterized for testability; production uses <see cref="SigningKey"/>.
    /// </summary>
    public static string ReadSigningKeyFrom(string baseDirectory)
    {
        // Read errors give null, so ResolveSigningKey falls back to the configured key without any
        // error being raised.
        try
        {
            var path = Path.Combine(baseDirectory, SigningKeyFileName);
            if (!File.Exists(path)) return null;
            var value = File.ReadAllText(path)?.Trim();
            // A file holding only whitespace counts as absent.
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }
        catch
        {
            return null;
        }
    }
}
