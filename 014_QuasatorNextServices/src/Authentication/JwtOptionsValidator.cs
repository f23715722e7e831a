using Quasator.Next.Infrastructure.Utils;

namespace Quasator.Next.Services.Authentication;

/// <summary>
/// Shared validation for JWT configuration, so <c>AddSesNextAuthentication</c>
/// fails at startup rather than throwing on the first authentication request.
/// </summary>
public static class JwtOptionsValidator
{
    /// <summary>
    /// Prefix of the placeholder secret key. Installations signing with the same
    /// placeholder key would accept each other's tokens.
    /// </summary>
    private const string PlaceholderSecretKeyPrefix = "GENERATE_";

    public static void Validate(
        string? effectiveSecretKey,
        string? effectiveCookieName,
        int tokenLifetimeMinutes,
        bool allowPlaceholderSecretKey)
    {
        // Checks run in this order, so a bad secret key is reported before lifetime or cookie name
        // problems.
        ValidateSecretKey(effectiveSecretKey, allowPlaceholderSecretKey);
        ValidateTokenLifetime(tokenLifetimeMinutes);
        ValidateCookieName(effectiveCookieName);
    }

    public static void ValidateSecretKey(string? secretKey, bool allowPlaceholderSecretKey)
    {
        // The byte count is measured in UTF-8, so a 32-character key with non-ASCII characters
        // counts as more than 32 bytes.
        if (string.IsNullOrWhiteSpace(secretKey) || System.Text.Encoding.UTF8.GetByteCount(secretKey) < 32)
        {
            throw new InvalidOperationException(
                "Jwt:SecretKey must be configured and at least 32 bytes (HS256).");
        }

        // The match is ordinal and case-sensitive, so only the exact upper-case prefix is refused.
        if (!allowPlaceholderSecretKey &&
            secretKey.StartsWith(PlaceholderSecretKeyPrefix, StringComparison.Ordinal))
        {
            throw new InvalidOperationException(
                "Jwt:SecretKey is still the installation placeholder. Every installation must sign " +
                "its tokens with its own random key: sharing one lets a token issued by one " +
                "installation be accepted by another one on the same host (cross-database " +
                "session). The installer generates a random key automatically; if you deployed by " +
                "hand, set Jwt:SecretKey to a random value of at least 32 bytes.");
        }
    }

    public static void ValidateTokenLifetime(int tokenLifetimeMinutes)
    {
        // Zero is rejected as well as negatives, because a token would already be expired when
        // issued.
        if (tokenLifetimeMinutes <= 0)
        {
            throw new InvalidOperationException("Jwt:TokenLifetimeMinutes must be positive.");
        }
    }

    /// <summary>
    /// ASP.NET Core's cookie manager silently skips appending a cookie whose name is
    /// not a valid HTTP token, so a bad name does not fail loudly at startup -- every
    /// login would then return without a cookie. Catch it here instead. RFC 6265
    /// separators are <c>( ) &lt; &gt; @ , ; : \ " / [ ] ? = { }</c> and any whitespace.
    /// </summary>
    public static void ValidateCookieName(string? cookieName)
    {
        // The check is delegated to IsValidCookieName, and the exception carries the rejected
        // name.
        if (!InstallationIdentity.IsValidCookieName(cookieName))
        {
            throw new InvalidOperationException(
                $"Jwt:CookieName '{cookieName}' is not a valid cookie name (RFC 6265 token). "
                + "Use only letters, digits and the characters !#$%&'*+-.^_`|~ — a name the "
                + "browser rejects makes every login fail silently.");
        }
    }
}
