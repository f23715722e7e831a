namespace Quasator.Next.Domain.Configuration;

/// <summary>
/// Which sign-in methods the deployment offers.
/// </summary>
public enum AuthenticationMode
{
    Both,
    JwtOnly,
    WindowsOnly
}
