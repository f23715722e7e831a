/*
 * Registers a fixed-window rate limiter keyed by client IP under the policy name "auth". Only
 * endpoints that select that name are limited. Rejected calls get a 429 with a JSON message and a
 * warning log naming the method, path and IP.
 */
using System.Threading.RateLimiting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.RateLimiting;
using Serilog;

namespace Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

public static class RateLimiterExtensions
{
    public const string Auth = "auth";

    public static IServiceCollection AddAppRateLimiter(this IServiceCollection services)
    {
        services.AddRateLimiter(options =>
        {
            options.RejectionStatusCode = StatusCodes.Status429TooManyRequests;

            // Each IP gets 5 permits per one-minute window. With QueueLimit 0, a sixth request
            // within the same minute is rejected at once rather than waiting.
            options.AddPolicy(Auth, httpContext =>
                RateLimitPartition.GetFixedWindowLimiter(
                    ResolveClientIp(httpContext),
                    _ => new FixedWindowRateLimiterOptions
                    {
                        PermitLimit = 5,
                        Window = TimeSpan.FromMinutes(1),
                        QueueLimit = 0,
                        QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
                        AutoReplenishment = true
                    }));

            // Only one policy is registered, so the policy name logged is always "auth".
            options.OnRejected = async (context, ct) =>
            {
                var ip = ResolveClientIp(context.HttpContext);

                Log.Warning(
                    "Rate limit rejected {Method} {Path} from IP {IP} (policy: {Policy})",
                    context.HttpContext.Request.Method,
                    context.HttpContext.Request.Path,
                    ip,
                    RateLimiterExtensions.Auth);

                context.HttpContext.Response.StatusCode = StatusCodes.Status429TooManyRequests;
                context.HttpContext.Response.ContentType = "application/json";
                await context.HttpContext.Response.WriteAsJsonAsync(
                    new { message = "Too many requests. Please try again later." },
                    cancellationToken: ct);
            };
        });

        return services;
    }

    private static string ResolveClientIp(HttpContext ctx)
    {
        // Connections with no remote address all share the single "unknown" partition, and so
        // share one 5-per-minute budget.
        return ctx.Connection.RemoteIpAddress?.ToString() ?? "unknown";
    }
}
