namespace Quasator.Next.Domain.Configuration;

/// <summary>
/// When the auth cookies carry the Secure attribute.
/// </summary>
public enum CookieSecureMode
{
    Auto,
    Always,
    Never
}
