using Microsoft.AspNetCore.Http;
using Quasator.Next.Infrastructure.Session;

namespace Quasator.Next.Services.Authentication;

public static class SessionHttpContextExtensions
{
    /// <summary>
    /// Gets the SesNextSession from the HttpContext.
    /// The session is populated by the authentication handlers.
    /// </summary>
    /// <param name="httpContext">The HTTP context</param>
    /// <returns>The session if found, null otherwise</returns>
    public static SesNextSession? GetSession(this HttpContext httpContext)
    {
        // Returns null when neither handler ran or authentication failed, and also when the stored
        // item has another type.
        return httpContext.Items["SesNextSession"] as SesNextSession;
    }
}
