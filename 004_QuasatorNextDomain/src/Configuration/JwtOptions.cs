namespace Quasator.Next.Domain.Configuration;

/// <summary>
/// Configuration options for JWT token generation and validation.
/// </summary>
public class JwtOptions
{
    /// <summary>
    /// Configuration section name in settings.json.
    /// </summary>
    public const string SectionName = "Jwt";

    /// <summary>
    /// Issuer of the JWT tokens.
    /// </summary>
    public string Issuer { get; set; } = "SesNext";

    /// <summary>
    /// Audience of the JWT tokens.
    /// </summary>
    public string Audience { get; set; } = "SesNext.Web";

    /// <summary>
    /// HMAC secret key for signing tokens.
    /// </summary>
    public string SecretKey { get; set; } = string.Empty;

    /// <summary>
    /// Token lifetime in minutes.
    /// </summary>
    public int TokenLifetimeMinutes { get; set; } = 60;

    /// <summary>
    /// Name of the HTTP-only cookie that carries the JWT token.
    /// </summary>
    public string CookieName { get; set; } = "auth";

    /// <summary>
    /// Authentication scheme name used by the JWT Bearer middleware.
    /// </summary>
    public string BearerScheme { get; set; } = "Bearer";
}
