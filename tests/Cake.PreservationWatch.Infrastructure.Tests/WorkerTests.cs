using System.Net;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.IConnectionFactory;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Enums;
using Cake.PreservationWatch.Infrastructure.AI;
using Cake.PreservationWatch.Worker;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using MySqlConnector;
using Privara.Licensing;

namespace Cake.PreservationWatch.Infrastructure.Tests;

/// <summary>
/// The worker's own start (Program.Main) and wiring (Program.AddWatch), with its appsettings.json, on the shipped
/// schema in MariaDB (database preservation_watch_tests of Infrastructure.Library/setup.sql) and the SMTP stand-in.
/// Past the licence test, the licence server has granted the engine: it is built in memory with a "Preservation"
/// pattern group, or opened on the database saved with one.
/// </summary>
public sealed class WorkerTests : IDisposable
{
    private const string Database = "Server=127.0.0.1;Database=preservation_watch_tests;User=quasator;Password=quasator";
    /// <summary>
    /// The worker's own engine connector (under the process's licence), as it was before the tests replaced it.
    /// </summary>
    private static Func<ICakeConnections, SessionEngine>? _licensed;
    private readonly string _folder = Directory.CreateTempSubdirectory("watch").FullName;
    private readonly SmtpStandIn.SmtpServer _smtp;
    private readonly CancellationTokenSource _stop = new();
    private readonly string[] _settings;

    public WorkerTests()
    {
        _smtp = new SmtpStandIn.SmtpServer(0, Path.Combine(_folder, "mail"));
        _smtp.Start();
        _ = _smtp.RunAsync(_stop.Token);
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

        _licensed ??= Program.EngineConnector;
        Program.EngineConnector = _ => WithPreservationGroup(new SessionEngine());
        _settings =
        [
            "--CakeSettings:DbName=preservation_watch_tests",
            $"--PluginOptions:PluginsFolder={Path.Combine(AppContext.BaseDirectory, "plugins")}",
            $"--OntologyMapping:FileStorage:OutputDirectory={Path.Combine(_folder, "ontology")}"
        ];

        // The shipped example profile, with a second scraper and the SMTP stand-in's port.
        var file = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "profile.example.json")))!;
        file["scrapers"]!.AsArray().Add(new JsonObject { ["name"] = "FormatRegistryNotes", ["description"] = "Registry notes", ["version"] = "0.9.0", ["isEnabled"] = true });
        file["profile"]!["notificationConfig"]!["channelOptions"]![0]!["port"] = _smtp.Port;
        File.WriteAllText(Path.Combine(_folder, "profile.json"), file.ToJsonString());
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

    /// <summary>
    /// The services as the worker's start builds them, with the settings and these arguments, in one scope.
    /// </summary>
    private async Task<T> Wired<T>(Func<IServiceProvider, Task<T>> use, params string[] args)
    {
        var builder = Host.CreateApplicationBuilder([.. _settings, .. args]);
        Program.AddWatch(builder.Services, builder.Configuration);
        using var host = builder.Build();
        using var scope = host.Services.CreateScope();
        return await use(scope.ServiceProvider);
    }

    [Fact]
    public async Task ImportProfile_IsRefusedAtTheLicence_AndStoresNothing()
    {
        Program.EngineConnector = _licensed!;

        Assert.Equal(2, await Start("import-profile", Path.Combine(_folder, "profile.json")));
        Assert.Empty(await Wired(p => p.GetRequiredService<IWatchProfileRepository>().GetAllAsync()));
    }

    /// <summary>
    /// Imports the profile file; the one profile stored.
    /// </summary>
    private async Task<WatchProfile> ImportProfile()
    {
        Assert.Equal(0, await Start("import-profile", Path.Combine(_folder, "profile.json")));
        return Assert.Single(await Wired(p => p.GetRequiredService<IWatchProfileRepository>().GetAllAsync()));
    }

    [Fact]
    public async Task ImportProfile_StoresTheFilesScrapersAndProfile_AndAnswersAMissingFile()
    {
        Assert.Equal(1, await Start("import-profile", Path.Combine(_folder, "missing.json")));
        var profile = await ImportProfile();
        Assert.Equal(("Archive formats", AlertPriority.High), (profile.Name, profile.NotificationConfig!.MinimumPriority));
        var scrapers = await Wired(p => p.GetRequiredService<IScraperRepository>().GetScrapersByIdsAsync(profile.ScraperPluginIds));
        Assert.Equal(["FolderPages", "FormatRegistryNotes"], scrapers.Select(s => s.Name).Order());
    }

    /// <summary>
    /// Imports the profile file and runs the worker's one watch cycle on it; the alerts it stored.
    /// </summary>
    private async Task<List<PreservationAlert>> RunOneCycle()
    {
        var profile = await ImportProfile();

        Assert.Equal(0, await Start($"--Watch:ProfileId={profile.Id}", "--Watch:MaxCycles=1"));

        var alerts = await Wired(p => p.GetRequiredService<IAlertRepository>().GetAllAlertsAsync());
        Assert.Contains(alerts, a => a.Description.Contains("discontinued readers"));    // the engine's Preservation group matched
        return alerts;
    }

    [Fact]
    public async Task Run_MaxCyclesOne_StoresAlerts_MailsThoseAboveTheMinimum_ExportsTurtle_AndStops()
    {
        var alerts = await RunOneCycle();
        var mails = Directory.GetFiles(Path.Combine(_folder, "mail")).Select(f => MimeKit.MimeMessage.Load(f).HtmlBody!).ToArray();
        Assert.All(alerts, a => Assert.Equal(a.Priority >= AlertPriority.High, mails.Any(m => m.Contains(a.Title))));
        Assert.All(alerts, a => Assert.Contains("PreservationRisk", File.ReadAllText(Path.Combine(_folder, "ontology", $"alert_{a.Id}.ttl"))));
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
        var connections = await Wired(p => Task.FromResult(p.GetRequiredService<ICakeConnections>()));
        WithPreservationGroup(new SessionEngine(false, connections, Granted())).Save(true);
        Program.EngineConnector = repository => new SessionEngine(true, repository, Granted());

        await RunOneCycle();
    }

    /// <summary>
    /// An alert saved again without its affected artifact, versions, acknowledgement time and support end reads back without them.
    /// </summary>
    [Fact]
    public async Task AlertRepository_SavingAnAlertAgain_ClearsTheFieldsItNoLongerHas()
    {
        var id = await Wired(async p => (await p.GetRequiredService<IAlertRepository>().SaveAsync(new PreservationAlert
        {
            Title = "TIFF 5.0 readers discontinued", AffectedFormat = "TIFF", AffectedArtifactId = "42", CurrentVersion = "5.0", RecommendedVersion = "6.0",
            IsAcknowledged = true, AcknowledgedAt = DateTimeOffset.UtcNow, SupportedUntil = new DateTime(2030, 1, 1)
        })).Id);
        await Wired(p => p.GetRequiredService<IAlertRepository>().SaveAsync(new PreservationAlert { Id = id, Title = "TIFF 5.0 readers discontinued", AffectedFormat = "TIFF" }));

        var alert = Assert.Single(await Wired(p => p.GetRequiredService<IAlertRepository>().GetAllAlertsAsync()));
        Assert.Equal((id, false), (alert.Id, alert.IsAcknowledged));
        Assert.All(new object?[] { alert.AffectedArtifactId, alert.CurrentVersion, alert.RecommendedVersion, alert.AcknowledgedAt, alert.SupportedUntil }, Assert.Null);
    }

    [Fact]
    public async Task Orchestrator_RefusesAnUnknownProfile_AndAfterShutdownHoldsNoPluginAndRunsNoCycle()
    {
        await Wired(p => Assert.ThrowsAsync<InvalidOperationException>(() => p.GetRequiredService<IPreservationWatchOrchestrator>().InitializeAsync()), "--Watch:ProfileId=404");

        var profile = await ImportProfile();
        var (loaded, left, cycle) = await Wired(async p =>
        {
            var orchestrator = p.GetRequiredService<IPreservationWatchOrchestrator>();
            var crawler = p.GetRequiredService<ICrawlerManager>();
            await orchestrator.InitializeAsync();
            var loaded = crawler.LoadedPlugins.Count;
            await orchestrator.ShutdownAsync();
            return (loaded, crawler.LoadedPlugins.Count, await orchestrator.ExecuteWatchCycleAsync());
        }, $"--Watch:ProfileId={profile.Id}");
        Assert.Equal((1, 0, false), (loaded, left, cycle.IsSuccess));
    }

    [Fact]
    public async Task FormatsProvider_LogsIn_ReadsTheCategories_AndGivesNothingWhenRefused()
    {
        using var listener = new HttpListener();
        var port = Random.Shared.Next(20000, 40000);
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var (status, answer) = context.Request.Url!.AbsolutePath switch
                {
                    "/login" when body.Contains("\"password\":\"watch\"") => (200, """{"access_token":"t1"}"""),
                    "/formats" when context.Request.Headers["Authorization"] == "Bearer t1" =>
                        (200, System.Text.Json.JsonSerializer.Serialize("""{"formats": [["TIFF", "image/tiff", "5.0"], ["TIFF", "image/tiff", "6.0"], ["", "x", null]], "digest_alg": [["MD5", "MD5", null]]}""")),
                    _ => (401, "{}")
                };
                context.Response.StatusCode = status;
                await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(answer));
                context.Response.Close();
            }
        });
        // The worker's provider on the listener, with appsettings.json's user and password or the one given.
        Task<T> Formats<T>(Func<ITechnologicalArtifactProvider, Task<T>> use, string password = "watch") => Wired(p => use(p.GetRequiredService<ITechnologicalArtifactProvider>()),
            $"--PreservationFormats:AuthorizationEndpoint=http://127.0.0.1:{port}/login", $"--PreservationFormats:PreservationFormatsEndpoint=http://127.0.0.1:{port}/formats", $"--PreservationFormats:Password={password}");

        Assert.Equal(3, (await Formats(p => p.GetAllAsync())).Count);
        var tiff = Assert.Single(await Formats(p => p.SearchAsync("tiff", "6.0")));
        Assert.Equal((MetadataType.Format, "image/tiff"), (tiff.MetadataType, tiff.AdditionalMetadata["FullName"]));
        Assert.Equal("", Assert.Single(await Formats(p => p.GetByMetadataTypeAsync(MetadataType.DigestAlgorithm))).Version);
        Assert.Equal(2, await Formats(p => p.GetItemCountByFormatAsync("TIFF")));

        Assert.Empty(await Formats(p => p.GetAllAsync(), "wrong"));
        listener.Stop();
        Assert.Equal(0, await Formats(p => p.GetItemCountByFormatAsync("TIFF")));
    }

    [Fact]
    public async Task LlmGenerator_WithoutLlmService_IsNotReady_AndAnswersNoCandidates()
    {
        var (ready, candidates) = await Wired(async p =>
        {
            var llm = p.GetServices<IAlertCandidateGenerator>().OfType<LlmCandidateGenerator>().Single();
            return (await llm.InitializeAsync(), await llm.GenerateCandidatesAsync([new ScrapedData { Content = "TIFF 5.0 is deprecated", SourceUrl = "file:///x", ScraperName = "x" }]));
        }, "--AiService:UseSimulation=false");

        Assert.False(ready);
        Assert.Empty(candidates);
    }

    public void Dispose()
    {
        _stop.Cancel();
        _smtp.Dispose();
        Directory.Delete(_folder, true);
    }
}
