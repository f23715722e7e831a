/*
 * Issues and validates HS256-signed JWTs from the bound JwtOptions. The constructor checks the
 * options first, then derives one symmetric key used both by the signing credentials behind
 * IssueToken and by the validation parameters behind Validate. A token is therefore accepted only
 * if it was signed with the same configured secret and carries the configured issuer and audience.
 * The handler, credentials and parameters are built once and reused on every call.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using Quasator.Next.Domain.Configuration;

namespace Quasator.Next.Services.Authentication;

public sealed class JwtTokenService
{
    private readonly JwtOptions _options;
    private readonly SigningCredentials _signingCredentials;
    private readonly TokenValidationParameters _validationParameters;
    private readonly JwtSecurityTokenHandler _handler = new();

    public JwtTokenService(IOptions<JwtOptions> options)
    {
        _options = options.Value;
        // Must run before GetBytes: it rejects a null, blank or under-32-byte secret, which
        // GetBytes would fail on or which would be too short for HS256.
        ValidateOptions();

        var keyBytes = Encoding.UTF8.GetBytes(_options.SecretKey);
        var symmetricKey = new SymmetricSecurityKey(keyBytes);
        _signingCredentials = new SigningCredentials(symmetricKey, SecurityAlgorithms.HmacSha256);
        // Lifetime checks allow 30 seconds of clock skew: a token expiring at 11:00:00 is still
        // accepted until 11:00:30.
        _validationParameters = new TokenValidationParameters
        {
            ValidateIssuer = true,
            ValidIssuer = _options.Issuer,
            ValidateAudience = true,
            ValidAudience = _options.Audience,
            ValidateIssuerSigningKey = true,
            IssuerSigningKey = symmetricKey,
            ValidateLifetime = true,
            ClockSkew = TimeSpan.FromSeconds(30),
            NameClaimType = ClaimTypes.Name
        };
    }

    public string CookieName => _options.CookieName;
    public string BearerScheme => _options.BearerScheme;
    public TokenValidationParameters ValidationParameters => _validationParameters;

    /// <summary>
    /// Issues a token for <paramref name="username"/>, valid for the configured lifetime.
    /// </summary>
    public (string Token, DateTime ExpiresAtUtc) IssueToken(
        string username,
        bool isAdmin,
        string? deviceId = null)
    {
        if (string.IsNullOrWhiteSpace(username))
        {
            throw new ArgumentException("Username must be provided.", nameof(username));
        }

        // The same instant serves as notBefore, so a 60-minute lifetime issued at 10:00 expires at
        // 11:00, and that expiry is returned alongside the token.
        var issuedAt = DateTime.UtcNow;
        var expires = issuedAt.AddMinutes(_options.TokenLifetimeMinutes);

        // A fresh 32-hex-digit id per token, so two tokens for one user issued in the same second
        // still differ.
        var jti = Guid.NewGuid().ToString("N");

        // The username goes under three claim types; the JWT authentication handler reads it back
        // from the name identifier.
        var claims = new List<Claim>
        {
            new(JwtRegisteredClaimNames.Sub, username),
            new(ClaimTypes.NameIdentifier, username),
            new(ClaimTypes.Name, username),
            new(JwtRegisteredClaimNames.Jti, jti),
            new("isAdmin", isAdmin ? "true" : "false")
        };

        // When no device id is given, the claim is left out rather than set to an empty value.
        if (!string.IsNullOrWhiteSpace(deviceId))
        {
            claims.Add(new Claim("device_id", deviceId));
        }

        var token = new JwtSecurityToken(
            issuer: _options.Issuer,
            audience: _options.Audience,
            claims: claims,
            notBefore: issuedAt,
            expires: expires,
            signingCredentials: _signingCredentials);

        var serializedToken = _handler.WriteToken(token);
        return (serializedToken, expires);
    }

    public ClaimsPrincipal? Validate(string token)
    {
        if (string.IsNullOrWhiteSpace(token))
        {
            return null;
        }

        // Only token and argument errors become null; any other exception from ValidateToken
        // reaches the caller.
        try
        {
            return _handler.ValidateToken(token, _validationParameters, out _);
        }
        catch (SecurityTokenException)
        {
            return null;
        }
        catch (ArgumentException)
        {
            return null;
        }
    }

    /// <summary>
    /// Fails the host at construction if the same configuration would fail at the
    /// first authentication request instead.
    /// </summary>
    /// <remarks>
    /// <c>Jwt:SecretKey</c> is mandatory and must be at least 32 bytes for HS256;
    /// the placeholder key is tolerated here.
    /// </remarks>
    private void ValidateOptions()
    {
        JwtOptionsValidator.ValidateSecretKey(_options.SecretKey, allowPlaceholderSecretKey: true);
        JwtOptionsValidator.ValidateTokenLifetime(_options.TokenLifetimeMinutes);
        JwtOptionsValidator.ValidateCookieName(_options.CookieName);
    }
}
