/*
 * Starts the ASP.NET Core web host. It creates the builder, configures Serilog, runs the
 * service-registration extensions in a fixed sequence, builds the app, applies middleware and then
 * runs it. Each step is followed by a StartupTimer.Mark, and the recorded timings are flushed once
 * configuration is done or when startup throws.
 */
using Quasator.Next.Services.Startup.Extensions.AppBuilderExtensions;
using Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;
using Serilog;
using Quasator.Next.Infrastructure.Utils;
using System.Text;
using Quasator.Next.Services.Startup;

public class Program
{
    private static void Main(string[] args)
    {
        // Registers the code-page encodings (such as Windows-1252) that .NET Core leaves out by
        // default, so later lookups of those encodings can succeed.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        // Started first so that TotalElapsed covers the whole startup, including builder creation.
        StartupTimer.Start();

        // Declared outside the try so the catch can still reach its configuration; it stays null
        // if CreateBuilder throws.
        WebApplicationBuilder? builder = null;
        try
        {
            builder = WebApplication.CreateBuilder(args);
            StartupTimer.Mark("WebApplication.CreateBuilder");

            // Runs before the first Log.Information call, so the startup messages below use the
            // app's Serilog setup.
            builder.Host.UseAppSerilog(builder.Configuration);
            StartupTimer.Mark("Serilog configuration");

            Log.Information("Starting Quasator.Next Services...");
            // True only when args is non-null and non-empty; ["--a","--b"] is logged as "--a,--b".
            if (args is { Length: > 0 })
            {
                Log.Information("Arguments: {Args}", string.Join(',', args));
            }

            // Bootstrap infrastructure services
            InfrastructureBootstrap.Initialize(builder);
            StartupTimer.Mark("Infrastructure bootstrap");

            // Register en orden:
            // 1) DB + controllers/auth base
            builder.Services.AddAppDatabase();
            StartupTimer.Mark("AddAppDatabase (EF Core registration)");

            builder.Services.AddAppCors();
            StartupTimer.Mark("AddAppCors");

            builder.Services.AddAppControllers();
            StartupTimer.Mark("AddAppControllers");

            // 2) Servicios antes de MediatR
            builder.Services.AddApplicationServices(builder.Configuration);
            StartupTimer.Mark("AddApplicationServices");

            builder.Services.AddAppAuth();
            StartupTimer.Mark("AddAppAuth (authorization policies)");

            builder.Services.AddAppRateLimiter();
            StartupTimer.Mark("AddAppRateLimiter");

            // 3) MediatR/SignalR al final
            builder.Services.AddAppMediatR();
            StartupTimer.Mark("AddAppMediatR (MediatR + SignalR)");

            builder.Services.AddAppSwagger();
            StartupTimer.Mark("AddAppSwagger");

            var app = builder.Build();
            StartupTimer.Mark("WebApplication.Build (DI container)");

            app.UseAppMiddleware();
            StartupTimer.Mark("Middleware configuration");

            // Flush all timings to Serilog after everything is configured
            builder.Configuration.FlushStartupTimings();

            // Mark host ready for traffic
            app.Lifetime.ApplicationStarted.Register(() =>
            {
                // The cast truncates fractional milliseconds, so 1234.9 is logged as 1234.
                Log.Information("[Startup] Host fully started in {TotalMs} ms", (long)StartupTimer.TotalElapsed.TotalMilliseconds);
            });

            // Blocks until shutdown, and exceptions thrown while running also reach the catch
            // below.
            app.Run();
        }
        catch (Exception ex)
        {
            // Flush timings even on fatal errors to ensure we capture diagnostics
            try
            {
                // The builder is null when CreateBuilder itself failed, so there are no timings to
                // flush.
                if (builder is not null)
                {
                    builder.Configuration.FlushStartupTimings();
                }
            }
            catch
            {
                // Swallow errors while flushing to avoid masking the original exception
            }

            Log.Fatal(ex, "Host terminated unexpectedly");
        }
        finally
        {
            // Runs after both success and failure, so buffered log events are written before the
            // process exits.
            Log.CloseAndFlush();
        }
    }
}
