using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Infrastructure;
using Cake.PreservationWatch.Infrastructure.Configuration;
using Cake.PreservationWatch.Infrastructure.IPC;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Privara.Licensing;
using Privara.Licensing.PrivaraLicenses;

namespace Cake.PreservationWatch.Worker;

/// <summary>
/// Starts the preservation-watch worker. "pause", "resume" and "status" send that command to a running
/// worker through the pipe. Past the engine's licence check, "import-profile FILE" stores the scrapers and the
/// profile of FILE and prints the profile id; with no command the worker runs the watch cycles of the profile
/// "Watch:ProfileId".
/// </summary>
public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        var command = args.Length > 0 && !args[0].StartsWith("-") ? args[0].ToLowerInvariant() : string.Empty;
        switch (command)
        {
            case "pause":
            case "resume":
            case "status":
                return PipeCommand(command);
        }

        // The settings follow the command and, for "import-profile", its file.
        var builder = Host.CreateApplicationBuilder(args[Math.Min(command == "import-profile" ? 2 : command.Length > 0 ? 1 : 0, args.Length)..]);
        AddWatch(builder.Services, builder.Configuration);
        if (command != "import-profile")
        {
            builder.Services.AddHostedService<WorkerExecutionNamedPipeServer>();
            builder.Services.AddHostedService<PreservationWatchWorker>();
        }

        using var app = builder.Build();
        try
        {
            app.Services.GetRequiredService<CakeManager>();
        }
        catch (LicenseException ex)
        {
            Console.Error.WriteLine($"The engine's licence was refused: {ex.Message}");
            return 2;
        }

        if (command == "import-profile")
        {
            return await ProfileImport.RunAsync(app.Services, args.Length > 1 ? args[1] : "profile.example.json");
        }

        await app.RunAsync();
        return 0;
    }

    /// <summary>
    /// Opens the engine on the repository with its elements (the pattern groups the watch indexes with) under the
    /// process's licence; a refused licence throws a LicenseException.
    /// </summary>
    internal static Func<ICakeConnections, SessionEngine> EngineConnector { get; set; } =
        connections => new SessionEngine(true, connections, FeatureManager.CreateNew());

    /// <summary>
    /// Registers the watch stages (AddInfrastructure), the engine and data store they share, the
    /// preservation database, the orchestrator and the pause/resume controller.
    /// </summary>
    public static void AddWatch(IServiceCollection services, IConfiguration configuration)
    {
        services.AddInfrastructure(configuration);

        var cakeSettings = configuration.GetSection("CakeSettings").Get<CakeSettings>()
            ?? throw new InvalidOperationException("CakeSettings section is missing from configuration.");

        // The engine is opened on the repository under the watch's licence (License:Source names the licence
        // server); a refused licence throws a LicenseException when the engine is first resolved.
        FeatureManager.SetLicenseSource(configuration["License:Source"] ?? string.Empty);
        CAKEEngine.SetGlobalLicenseInfo(Licenses.SesPortalServerLicense.Key,
            FeatureManager.Global.GetVersionString(typeof(Program).Assembly));
        services.AddSingleton(sp =>
        {
            string error = string.Empty;
            return Cake.ConnectionFactory.Factory.Factory.CreateFactory(
                Enum.Parse<CAKEDBConnectionType>(cakeSettings.DbType), cakeSettings.DbServer, cakeSettings.DbName,
                cakeSettings.DbUser, cakeSettings.DbPassword, cakeSettings.UseWindowsAuthentication, string.Empty, ref error)
                ?? throw new InvalidOperationException(error);
        });
        services.AddSingleton(sp => EngineConnector(sp.GetRequiredService<ICakeConnections>()));
        services.AddSingleton<CAKEEngine>(sp => sp.GetRequiredService<SessionEngine>());
        services.AddSingleton(sp =>
        {
            var engine = sp.GetRequiredService<SessionEngine>();
            return new DataStore(engine, sp.GetRequiredService<ICakeConnections>())
            {
                Indexer = new Cake.Indexer.Indexer(engine, new Cake.Indexer.IndexerConfiguration(engine) { InternalCode = cakeSettings.IndexerConfigurationId })
            };
        });

        var connectionString =
            $"Server={cakeSettings.DbServer};Database={cakeSettings.DbName};User={cakeSettings.DbUser};" +
            $"Password={cakeSettings.DbPassword};TreatTinyAsBoolean=false;CharSet=utf8mb4;SslMode=Preferred;";
        services.AddDbContext<AppDbContext>(options =>
            options.UseMySql(connectionString, ServerVersion.Parse(configuration["CakeSettings:ServerVersion"] ?? "10.11-mariadb")));

        services.Configure<WatchOptions>(configuration.GetSection(WatchOptions.SectionName));
        services.AddSingleton<IWorkerExecutionController, WorkerExecutionController>();
        services.AddScoped<IPreservationWatchOrchestrator, PreservationWatchOrchestrator>();
    }

    private static int PipeCommand(string command)
    {
        var client = new NamedPipeWorkerExecutionControllerClient();
        if (command == "pause")
        {
            client.Pause();
        }
        else if (command == "resume")
        {
            client.Resume();
        }

        // The client gives no answer when the worker's pipe cannot be reached; IsPaused is then false.
        Console.WriteLine(client.IsPaused ? "Paused" : "Running (or no worker reachable)");
        return 0;
    }
}
