/*
 * Registers AppDbContext with a scoped lifetime and picks SQL Server or MySQL from
 * CakeSettings.DbType. EF Core warnings and errors go to Serilog through a private logger factory.
 * The options lambda runs whenever context options are built, and they are scoped. So each new
 * scope repeats the provider setup. For SQL Server, that setup includes a synchronous query for
 * the database's compatibility level. For MySQL, it includes a server version auto-detection
 * connection.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Infrastructure.Session;
using Infrastructure.Data;
using Pomelo.EntityFrameworkCore.MySql.Infrastructure;
using System;

namespace Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

public static class DatabaseExtensions
{
    /// <summary>
    /// Applied as the command timeout for both providers.
    /// </summary>
    private const int CommandTimeoutSeconds = 180;

    // Entity Framework messages can be very long; keep the log line readable.
    private const int MaxEfMessageLength = 200;

    // Only forward EF Core warnings and errors.
    private const LogLevel EfMinimumLogLevel = LogLevel.Warning;

    public static IServiceCollection AddAppDatabase(this IServiceCollection services)
    {
        services.AddDbContext<AppDbContext>((serviceProvider, options) =>
        {
            var cakeSettings = serviceProvider.GetRequiredService<CakeSettings>();

            // DbType is matched as an exact, case-sensitive string. Any other value throws when
            // the context is first resolved, not at registration.
            switch (cakeSettings.DbType)
            {
                case "SqlServer":
                    ConfigureSqlServer(options, cakeSettings);
                    break;

                case "MySQL":
                    ConfigureMySql(options, cakeSettings);
                    break;

                default:
                    throw new NotSupportedException(
                        $"Database provider {cakeSettings.DbType} is not supported.");
            }

            // Runs after either provider is configured, so both share the same EF diagnostics
            // routing.
            ConfigureEfLogging(options);

        }, ServiceLifetime.Scoped,
            ServiceLifetime.Scoped);

        return services;
    }

    private static void ConfigureEfLogging(DbContextOptionsBuilder options)
    {
        // Route EF Core diagnostics into the app log pipeline instead of the default console sink.
        options.UseLoggerFactory(new EfDiagnosticsLoggerFactory());
    }

    /// <summary>
    /// A tiny ILoggerFactory that hands every EF logger category to the same Serilog-backed logger.
    /// AddProvider does nothing, so no other providers receive EF messages.
    /// </summary>
    private sealed class EfDiagnosticsLoggerFactory : ILoggerFactory
    {
        /// <summary>
        /// Every EF category, whatever its name, gets the same shared logger instance.
        /// </summary>
        public ILogger CreateLogger(string categoryName) => EfDiagnosticsLogger.Instance;

        public void AddProvider(ILoggerProvider provider)
        {
            // No-op: all EF categories are forwarded to a single Serilog-backed ILogger.
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Forwards EF Core events to Serilog and prefixes the message with the EF event name
    /// so failed SQL can be tied to command errors.
    /// </summary>
    private sealed class EfDiagnosticsLogger : ILogger
    {
        public static readonly EfDiagnosticsLogger Instance = new();

        public IDisposable BeginScope<TState>(TState state) => NoopScope.Instance;

        /// <summary>
        /// Only Warning and above pass. Information-level EF events, such as executed SQL commands,
        /// are dropped here.
        /// </summary>
        public bool IsEnabled(LogLevel logLevel) => logLevel >= EfMinimumLogLevel;

        public void Log<TState>(
            LogLevel logLevel,
            EventId eventId,
            TState state,
            Exception? exception,
            Func<TState, Exception?, string> formatter)
        {
            if (!IsEnabled(logLevel))
            {
                return;
            }

            var message = SummarizeEfMessage(formatter(state, exception));

            // Command errors pass the exception to Serilog so its stack trace is kept. Other
            // Error-level events log only the summarized text, without the exception object.
            if (eventId.Id == RelationalEventId.CommandError.Id)
            {
                Serilog.Log.Error(exception, "[EF {EventName}] {Message}", eventId.Name, message);
                return;
            }

            if (logLevel >= LogLevel.Error)
            {
                Serilog.Log.Error("[EF {EventName}] {Message}", eventId.Name, message);
                return;
            }

            Serilog.Log.Warning("[EF {EventName}] {Message}", eventId.Name, message);
        }
    }

    private sealed class NoopScope : IDisposable
    {
        public static readonly NoopScope Instance = new();

        public void Dispose()
        {
        }
    }

    private static string SummarizeEfMessage(string? message)
    {
        if (string.IsNullOrEmpty(message))
        {
            return string.Empty;
        }

        // Keeps only the text before the first newline, then caps it at 200 characters plus "...".
        // For example, a 250-character first line becomes 203 characters, and a multi-line message
        // keeps just its first line.
        var firstLine = message.Split('\n')[0];
        return firstLine.Length > MaxEfMessageLength
            ? firstLine[..MaxEfMessageLength] + "..."
            : firstLine;
    }

    private static void ConfigureSqlServer(
        DbContextOptionsBuilder options,
        CakeSettings cakeSettings)
    {
        // MARS lets one connection hold several open readers, and the server certificate is
        // validated.
        var builder = new SqlConnectionStringBuilder
        {
            DataSource = cakeSettings.DbServer,
            InitialCatalog = cakeSettings.DbName,
            MultipleActiveResultSets = true,
            TrustServerCertificate = false
        };

        // With Windows authentication, the process identity is used and DbUser/DbPassword are not
        // put in the connection string.
        if (cakeSettings.UseWindowsAuthentication)
        {
            builder.IntegratedSecurity = true;
        }
        else
        {
            builder.UserID = cakeSettings.DbUser;
            builder.Password = cakeSettings.DbPassword;
        }

        var connectionString = builder.ConnectionString;

        // Detect SQL Server compatibility level
        var level = GetSqlCompatibilityLevel(connectionString);

        options.UseSqlServer(connectionString, sqlOptions =>
        {
            sqlOptions.CommandTimeout(CommandTimeoutSeconds);
            // Tells EF Core which SQL Server feature level to target when generating SQL, using
            // the value read from the database.
            sqlOptions.UseCompatibilityLevel(level);
        });
    }

    private static void ConfigureMySql(
        DbContextOptionsBuilder options,
        CakeSettings cakeSettings)
    {
        // Handle server format with comma: "server,port" or "server:port"
        var serverHost = cakeSettings.DbServer;
        var serverPort = "3306"; // default
        
        // A comma is checked before a colon. For example, "db01,3307" and "db01:3307" both give
        // host db01 and port 3307, and "db01" keeps port 3306. Parts after the second are ignored.
        if (cakeSettings.DbServer.Contains(","))
        {
            var parts = cakeSettings.DbServer.Split(',');
            serverHost = parts[0];
            serverPort = parts[1];
        }
        else if (cakeSettings.DbServer.Contains(":"))
        {
            var parts = cakeSettings.DbServer.Split(':');
            serverHost = parts[0];
            serverPort = parts[1];
        }

        // Build MySQL connection string with Pomelo format (not MySqlConnection format)
        var connString =
            $"Server={serverHost};" +
            $"Port={serverPort};" +
            $"Database={cakeSettings.DbName};" +
            $"User={cakeSettings.DbUser};" +
            $"Password={cakeSettings.DbPassword};" +
            $"TreatTinyAsBoolean=false;" +
            $"CharSet=utf8mb4;" +
            $"SslMode=Preferred;" +
            $"Pooling=true;" +
            $"MinimumPoolSize=0;" +
            $"MaximumPoolSize=100;" +
            $"ConnectionLifeTime=0;";

        // AutoDetect connects to the server to read its version before the provider is configured.
        // EnableRetryOnFailure retries commands that fail with transient errors.
        options.UseMySql(
            connString,
            ServerVersion.AutoDetect(connString),
            mysqlOptions =>
            {
                mysqlOptions.EnableRetryOnFailure();
                mysqlOptions.CommandTimeout(CommandTimeoutSeconds);
            });
    }

    private static byte GetSqlCompatibilityLevel(string connectionString)
    {
        // 120 is kept only when the query returns null. Otherwise the returned compatibility level
        // replaces it.
        byte defaultLevel = 120;

        using var connection = new SqlConnection(connectionString);
        connection.Open();

        using var command = connection.CreateCommand();
        command.CommandText =
            "SELECT compatibility_level FROM sys.databases WHERE name = DB_NAME()";

        var result = command.ExecuteScalar();
        if (result != null)
        {
            defaultLevel = Convert.ToByte(result);
        }

        return defaultLevel;
    }
}
