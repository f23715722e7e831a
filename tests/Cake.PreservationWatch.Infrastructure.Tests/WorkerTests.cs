using System.Reflection;
using System.Text.Json.Nodes;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Cake.PreservationWatch.Worker;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;
using Privara.Licensing;

namespace Cake.PreservationWatch.Infrastructure.Tests;

/// <summary>
/// The worker's own start (Program.Main with its appsettings.json) on the shipped schema in MariaDB (database
/// preservation_watch_tests of Infrastructure.Library/setup.sql) and the SMTP stand-in. The licence server has
/// granted the engine: it is built in memory with a "Preservation" pattern group, or opened on the database saved with
/// one.
/// </summary>
public sealed class WorkerTests : IDisposable
{
    private const string Database = "Server=127.0.0.1;Database=preservation_watch_tests;User=quasator;Password=quasator";
    private readonly Watch _watch = new();
    private readonly string[] _settings;

    public WorkerTests()
    {
        using (var sql = new MySqlConnection(Database))
        {
            sql.Open();
            var tables = new List<string>();
            using (var list = new MySqlCommand("SHOW TABLES", sql))
            using (var reader = list.ExecuteReader())
                while (reader.Read()) tables.Add(reader.GetString(0));
            foreach (var statement in tables.Select(t => $"DROP TABLE `{t}`")
                .Concat(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")).Split(';').Where(s => s.Contains("CREATE") || s.Contains("INSERT"))))
            {
                using var command = new MySqlCommand(statement, sql);
                command.ExecuteNonQuery();
            }
        }

        Program.EngineConnector = _ => WithPreservationGroup(new SessionEngine());
        _settings =
        [
            "--CakeSettings:DbName=preservation_watch_tests",
            $"--PluginOptions:PluginsFolder={Path.Combine(AppContext.BaseDirectory, "plugins")}",
            $"--OntologyMapping:FileStorage:OutputDirectory={Path.Combine(_watch.Folder, "ontology")}"
        ];

        // The shipped example profile, with a second scraper and the SMTP stand-in's port.
        var file = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "profile.example.json")))!;
        file["scrapers"]!.AsArray().Add(new JsonObject { ["name"] = "FormatRegistryNotes", ["description"] = "Registry notes", ["version"] = "0.9.0", ["isEnabled"] = true });
        file["profile"]!["notificationConfig"]!["channelOptions"]![0]!["port"] = _watch.Smtp.Port;
        File.WriteAllText(Path.Combine(_watch.Folder, "profile.json"), file.ToJsonString());
    }

    /// <summary>
    /// The engine given a "Preservation" pattern group whose pattern matches the example pages' "discontinued".
    /// </summary>
    private static SessionEngine WithPreservationGroup(SessionEngine engine)
    {
        var pattern = engine.AddPattern("discontinued readers");
        pattern.AddSLOT(new Pattern_SLOT { NameRestriction = "discontinued" });
        var group = new Pattern_Group(engine, 900, "Preservation");
        group.AddPattern(pattern, 1);
        engine.Pattern_Groups.Add(group.InternalCode, group);
        return engine;
    }

    /// <summary>
    /// A feature manager holding the engine's licence, as one the licence server has granted it to.
    /// </summary>
    private static FeatureManager Granted()
    {
        var featureManager = FeatureManager.CreateNew();
        ((List<string>)typeof(FeatureManager).GetField("lockedFeatures", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(featureManager)!).Add(CAKEEngine.GlobalLicense);
        return featureManager;
    }

    private Task<int> Start(params string[] args) => Program.Main([.. args, .. _settings]).WaitAsync(TimeSpan.FromMinutes(2));

    private async Task<T> Stored<T>(Func<IServiceProvider, Task<T>> read)
    {
        var services = new ServiceCollection().AddLogging();
        Program.AddWatch(services, new ConfigurationBuilder().AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json")).AddCommandLine(_settings).Build());
        await using var provider = services.BuildServiceProvider();
        using var scope = provider.CreateScope();
        return await read(scope.ServiceProvider);
    }

    [Fact]
    public async Task ImportProfile_StoresTheFilesScrapersAndProfile_AndAnswersAMissingFile()
    {
        Assert.Equal(1, await Start("import-profile", Path.Combine(_watch.Folder, "missing.json")));
        Assert.Equal(0, await Start("import-profile", Path.Combine(_watch.Folder, "profile.json")));

        var profile = Assert.Single(await Stored(p => p.GetRequiredService<IWatchProfileRepository>().GetAllAsync()));
        Assert.Equal(("Archive formats", AlertPriority.High), (profile.Name, profile.NotificationConfig!.MinimumPriority));
        var scrapers = await Stored(p => p.GetRequiredService<IScraperRepository>().GetScrapersByIdsAsync(profile.ScraperPluginIds));
        Assert.Equal(["FolderPages", "FormatRegistryNotes"], scrapers.Select(s => s.Name).Order());
    }

    /// <summary>
    /// Imports the profile file and runs the worker's one watch cycle on it; the alerts it stored.
    /// </summary>
    private async Task<List<PreservationAlert>> RunOneCycle()
    {
        Assert.Equal(0, await Start("import-profile", Path.Combine(_watch.Folder, "profile.json")));
        var profile = Assert.Single(await Stored(p => p.GetRequiredService<IWatchProfileRepository>().GetAllAsync()));

        Assert.Equal(0, await Start($"--Watch:ProfileId={profile.Id}", "--Watch:MaxCycles=1"));

        var alerts = await Stored(p => p.GetRequiredService<IAlertRepository>().GetAllAlertsAsync());
        Assert.Contains(alerts, a => a.Description.Contains("discontinued readers"));    // the engine's Preservation group matched
        return alerts;
    }

    [Fact]
    public async Task Run_MaxCyclesOne_StoresAlerts_MailsThoseAboveTheMinimum_ExportsTurtle_AndStops()
    {
        var alerts = await RunOneCycle();
        var mails = _watch.Mails();
        Assert.All(alerts, a => Assert.Equal(a.Priority >= AlertPriority.High, mails.Any(m => m.Contains(a.Title))));
        Assert.All(alerts, a => Assert.Contains("PreservationRisk", File.ReadAllText(Path.Combine(_watch.Folder, "ontology", $"alert_{a.Id}.ttl"))));
    }

    /// <summary>
    /// The repository is the worker's database, whose users table (schema.sql) holds a user of the services.
    /// </summary>
    [Fact]
    public async Task Run_LoadsThePreservationGroupSavedToTheRepository()
    {
        using (var sql = new MySqlConnection(Database))
        {
            sql.Open();
            using var user = new MySqlCommand("INSERT INTO users (name, password) VALUES ('curator', 'curator')", sql);
            user.ExecuteNonQuery();
        }
        var connections = await Stored(p => Task.FromResult(p.GetRequiredService<ICakeConnections>()));
        WithPreservationGroup(new SessionEngine(false, connections, Granted())).Save(true);
        Program.EngineConnector = repository => new SessionEngine(true, repository, Granted());

        await RunOneCycle();
    }

    public void Dispose() => _watch.Dispose();
}
