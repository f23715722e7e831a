/*
 * Builds the global Serilog logger from configuration and forces EF Core categories to Warning.
 * When configuration has no File sink, it adds a daily rolling file under the common application
 * data folder, in a per-site subfolder. The logger is assigned to Log.Logger before UseSerilog,
 * which relies on that static logger and is also what the static Log calls elsewhere write to.
 * FlushStartupTimings later reports the steps recorded by StartupTimer.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Serilog;
using System;
using Quasator.Next.Infrastructure.Utils;

namespace Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

public static class SerilogExtensions
{
    private const long SlowStartupStepThresholdMs = 10000;
    private const string DefaultSiteName = "default";

    public static IHostBuilder UseAppSerilog(this IHostBuilder hostBuilder, IConfiguration configuration)
    {
        var loggerConfig = new LoggerConfiguration()
            .ReadFrom.Configuration(configuration)
            // Ensure EF command SQL is not emitted at Information/Debug even if overridden in appsettings
            .MinimumLevel.Override("Microsoft.EntityFrameworkCore", Serilog.Events.LogEventLevel.Warning)
            .MinimumLevel.Override("Microsoft.EntityFrameworkCore.Database.Command", Serilog.Events.LogEventLevel.Warning);

        // The log file lives under CommonApplicationData\Fabrikam Labs\SES Next.
        // If no file sink is configured (e.g. API launched directly), record logs using that structure.
        var hasFileSink = configuration.GetSection("Serilog:WriteTo")
                                       .GetChildren()
                                       .Any(x => x["Name"] == "File");

        // Only a WriteTo entry whose Name is exactly "File" counts. Any other sink configuration
        // still gets the extra file sink.
        if (!hasFileSink)
        {
            var logDir = BuildLogDirectory(configuration);
            var logFile = Path.Combine(logDir, "SES next log.log");

            // The file rolls daily and 31 files are kept. If creating the directory throws, for
            // example from missing permissions, the sink is skipped and only the configured sinks
            // remain.
            try
            {
                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }

                // Async wrapper prevents the API from blocking on disk writes.
                loggerConfig.WriteTo.Async(
                    writeTo => writeTo.File(
                        logFile,
                        rollingInterval: RollingInterval.Day,
                        retainedFileCountLimit: 31,
                        outputTemplate: 
                            "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj} [{CorrelationId}]{NewLine}{Exception}"));
            }
            catch
            {
                // Fall back to the configured appsettings sinks if file logging cannot be initialized.
            }
        }

        // Assigning the static logger here, before UseSerilog, lets early startup code and static
        // Log calls log through this configuration.
        Log.Logger = loggerConfig.CreateLogger();

        return hostBuilder.UseSerilog();
    }

    private static string BuildLogDirectory(IConfiguration configuration)
    {
        // Logs are laid out as
        //   CommonApplicationData\Fabrikam Labs\SES Next\[Site]\SES next log.log
        // The site name falls back to the installation's site name, then the machine name.
        var vendorRoot = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Fabrikam Labs",
            "SES Next");

        return Path.Combine(vendorRoot, ResolveSiteName(configuration));
    }

    /// <summary>
    /// The site folder name comes first from Serilog:SiteName, then from
    /// InstallationIdentity.SiteName, then from the machine name. Blank or whitespace values fall
    /// through to the next source.
    /// </summary>
    private static string ResolveSiteName(IConfiguration? configuration)
    {
        var configuredSiteName = configuration?["Serilog:SiteName"];
        if (string.IsNullOrWhiteSpace(configuredSiteName))
        {
            configuredSiteName = InstallationIdentity.SiteName;
        }

        if (string.IsNullOrWhiteSpace(configuredSiteName))
        {
            configuredSiteName = Environment.MachineName;
        }

        return SanitizeFolderName(configuredSiteName);
    }

    private static string SanitizeFolderName(string value)
    {
        var invalidChars = Path.GetInvalidFileNameChars();
        // Invalid file-name characters become '_', then trailing dots and spaces are removed. For
        // example, on Windows " Site:A. " becomes "Site_A".
        var sanitized = new string(value.Trim()
            .Select(c => invalidChars.Contains(c) ? '_' : c)
            .ToArray())
            .TrimEnd('.', ' ');

        // A value that trims to nothing, such as "...", falls back to "default".
        return string.IsNullOrEmpty(sanitized) ? DefaultSiteName : sanitized;
    }

    public static void FlushStartupTimings(this IConfiguration configuration)
    {
        // A missing or false StartupDiagnostics:Enabled setting selects the quiet mode below.
        var detailedStartupLogs = (configuration?.GetValue<bool>("StartupDiagnostics:Enabled")) ?? false;

        foreach (var step in StartupTimer.GetSteps())
        {
            var note = step.Note != null ? $" — {step.Note}" : string.Empty;
            // In detailed mode every step is logged. Otherwise only steps taking 10000 ms or more
            // are logged, as warnings. For example, 12000 ms warns and 9999 ms logs nothing.
            if (detailedStartupLogs)
            {
                Log.Information(
                    "[Startup] {StartupStep} completed in {ElapsedMs} ms (total: {TotalMs} ms){StepNote}",
                    step.Name,
                    step.ElapsedMilliseconds,
                    step.TotalMilliseconds,
                    note);
            }
            else if (step.ElapsedMilliseconds >= SlowStartupStepThresholdMs)
            {
                Log.Warning(
                    "[Startup] Slow startup step detected: {StartupStep} took {ElapsedMs} ms{StepNote}",
                    step.Name,
                    step.ElapsedMilliseconds,
                    note);
            }
        }

        // The total startup time is logged in both modes.
        Log.Information(
            "[Startup] Total startup time: {TotalMs} ms",
            (long)StartupTimer.TotalElapsed.TotalMilliseconds);
    }
}
