/*
 * Builds the HTTP request pipeline in this order: Serilog request logging, an exception handler
 * that writes problem+json, Swagger in Development, CORS, forwarded headers, rate limiting,
 * authentication, authorization, and finally controllers and the SignalR notification hub.
 * Middleware registered earlier wraps the later ones. Because request logging is outermost, it
 * records the final status, including 500s produced by the exception handler. The rate limiter
 * runs after forwarded-headers processing, so it sees the client address that processing leaves on
 * the connection. The same app is returned for chaining.
 */
using Quasator.Next.Services.Hubs;
using Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Serilog;

namespace Quasator.Next.Services.Startup.Extensions.AppBuilderExtensions;

public static class MiddlewareExtensions
{
    public static WebApplication UseAppMiddleware(this WebApplication app)
    {
        app.UseSerilogRequestLogging(options =>
        {
            options.MessageTemplate =
                "HTTP {RequestMethod} {RequestPath} responded {StatusCode} in {Elapsed:0.0000} ms";

            // A request logs at Error level when an exception reaches Serilog or the status is 500
            // or above. For example, a 404 logs as Information and a 503 as Error.
            options.GetLevel = (httpContext, elapsedMs, authException) =>
            {
                if (authException == null
                    && httpContext.Response.StatusCode < 500)
                {
                    return Serilog.Events.LogEventLevel.Information;
                }
                return Serilog.Events.LogEventLevel.Error;
            };
        });

        // Convert unhandled exceptions into a RFC 7807 problem+json response carrying the
        // TraceId, so the browser (and any support process) can correlate a failed call with
        // the full Serilog/EF diagnostics.
        app.UseExceptionHandler(errorApp =>
        {
            errorApp.Run(async context =>
            {
                // The handler runs as a re-execution after the failure. The original exception is
                // read from this feature and may be absent.
                var feature = context.Features.Get<IExceptionHandlerFeature>();
                var exception = feature?.Error;
                var traceId = context.TraceIdentifier;

                if (exception is not null)
                {
                    Log.Error(
                        exception,
                        "Unhandled exception processing {Method} {Path} (TraceId {TraceId})",
                        context.Request.Method,
                        context.Request.Path,
                        traceId);
                }

                // Once the response has started, the status and headers can no longer be changed,
                // so only the log entry above is produced.
                if (context.Response.HasStarted)
                {
                    return;
                }

                // Clear discards any headers or body written before the failure, so the problem
                // response starts from an empty response.
                context.Response.Clear();
                context.Response.StatusCode = StatusCodes.Status500InternalServerError;
                context.Response.ContentType = "application/problem+json";
                // The trace id goes in a header and also in the body (Instance and traceId), so
                // clients can read it either way.
                context.Response.Headers["X-Trace-Id"] = traceId;

                // Re-apply the CORS headers here so the browser gets a readable 500 body
                // instead of a CORS failure that hides it.
                var corsPolicyProvider = context.RequestServices.GetRequiredService<ICorsPolicyProvider>();
                // The policy is looked up under the same name the pipeline uses in UseCors. If no
                // policy by that name exists, no CORS headers are added.
                var corsPolicy = await corsPolicyProvider.GetPolicyAsync(context, CorsExtensions.PolicyName);
                if (corsPolicy is not null)
                {
                    var corsService = context.RequestServices.GetRequiredService<ICorsService>();
                    var corsResult = corsService.EvaluatePolicy(context, corsPolicy);
                    corsService.ApplyResult(corsResult, context.Response);
                }

                var environment = context.RequestServices.GetRequiredService<IWebHostEnvironment>();
                // Detail carries the exception message only in Development. In other environments
                // the body holds just the generic title and the trace id.
                var problem = new Microsoft.AspNetCore.Mvc.ProblemDetails
                {
                    Type = "https://tools.ietf.org/html/rfc7231#section-6.6.1",
                    Title = "Internal Server Error",
                    Status = StatusCodes.Status500InternalServerError,
                    Detail = environment.IsDevelopment() ? exception?.Message : null,
                    Instance = traceId,
                };
                problem.Extensions["traceId"] = traceId;

                await context.Response.WriteAsJsonAsync(problem);
            });
        });

        // Swagger JSON and UI are exposed only in the Development environment.
        if (app.Environment.IsDevelopment())
        {
            app.UseSwagger();
            app.UseSwaggerUI();
        }

        app.UseCors(CorsExtensions.PolicyName);

        app.UseForwardedHeaders(new ForwardedHeadersOptions
        {
            ForwardedHeaders = Microsoft.AspNetCore.HttpOverrides.ForwardedHeaders.XForwardedFor
                             | Microsoft.AspNetCore.HttpOverrides.ForwardedHeaders.XForwardedProto,
            ForwardLimit = 2
        });

        // Endpoints opt into a named policy such as "auth". This call enforces whichever policy an
        // endpoint selected.
        app.UseRateLimiter();

        // Authentication must run before authorization, so that authorization sees the
        // authenticated user.
        app.UseAuthentication();
        app.UseAuthorization();

        app.MapControllers();

        // Map SignalR hub for real-time notifications
        app.MapHub<AppNotificationHub>("/hubs/notifications")
            .RequireAuthorization();

        return app;
    }
}
