/*
 * Shared constant naming the authentication scheme, keeping one spelling everywhere.
 */
namespace Quasator.Next.Services.Authentication;

public static class SesNextAuthenticationDefaults
{
    public const string AuthenticationScheme = "SesNextJwt";
}
