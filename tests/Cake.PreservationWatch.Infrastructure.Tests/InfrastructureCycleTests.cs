using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Enums;
using Cake.PreservationWatch.Infrastructure.Configuration;
using Infrastructure.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;

namespace Cake.PreservationWatch.Infrastructure.Tests;

/// <summary>
/// One watch cycle through AddInfrastructure's registrations and the artifact repositories on MariaDB
/// (database preservation_watch_tests of Infrastructure.Library/setup.sql). The engine is built in memory,
/// past the licence check that the worker's start goes through.
/// </summary>
public class InfrastructureCycleTests
{
    private const string Connection = "Server=127.0.0.1;Database=preservation_watch_tests;User=quasator;Password=quasator";

    private static void ResetDatabase()
    {
        using var sql = new MySqlConnection(Connection);
        sql.Open();
        var tables = new List<string>();
        using (var list = new MySqlCommand("SHOW TABLES", sql))
        using (var reader = list.ExecuteReader())
            while (reader.Read()) tables.Add(reader.GetString(0));
        foreach (var statement in tables.Select(t => $"DROP TABLE `{t}`")
            .Concat(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")).Split(';').Where(s => s.Contains("CREATE")))
            .Append("INSERT INTO languages (Initial, Name) VALUES ('EN', 'English')"))
        {
            using var command = new MySqlCommand(statement, sql);
            command.ExecuteNonQuery();
        }
    }

    [Fact]
    public async Task AddInfrastructure_Cycle_StoresAlertsAsArtifacts_MailsAboveMinimum_ExportsTurtle()
    {
        ResetDatabase();
        using var watch = new Watch();
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["PluginOptions:PluginsFolder"] = Path.Combine(AppContext.BaseDirectory, "plugins"),
            ["AiService:UseSimulation"] = "true",
            ["AiService:CakeAnalysisOptions:PatternGroupForIndex"] = "Preservation",
            ["OntologyMapping:BaseUri"] = "http://example.org/preservation#",
            ["OntologyMapping:Classes:PreservationRisk"] = "PreservationRisk",
            ["OntologyMapping:FileStorage:OutputDirectory"] = Path.Combine(watch.Folder, "ontology"),
            ["OntologyMapping:FileStorage:FileName"] = "alert.ttl"
        }).Build();

        var services = new ServiceCollection().AddLogging();
        services.AddSingleton<IConfiguration>(configuration).AddInfrastructure(configuration);
        var engine = new SessionEngine();
        string error = string.Empty;
        var connections = Cake.ConnectionFactory.Factory.Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", "none", "none", "none", false, string.Empty, ref error);
        services.AddSingleton<CAKEEngine>(engine);
        services.AddSingleton(new DataStore(engine, connections) { Indexer = new Cake.Indexer.Indexer(engine, null) });
        services.AddDbContext<AppDbContext>(o => o.UseMySql(Connection, ServerVersion.Parse("10.11-mariadb")));
        services.AddSingleton<IWorkerExecutionController, IPC.WorkerExecutionController>();
        services.AddScoped<IPreservationWatchOrchestrator, PreservationWatchOrchestrator>();
        string profileId = string.Empty;
        services.Configure<WatchOptions>(o => o.ProfileId = profileId);

        await using var provider = services.BuildServiceProvider();
        using var scope = provider.CreateScope();
        var scraper = await scope.ServiceProvider.GetRequiredService<IScraperRepository>().SaveScraperAsync(watch.Repositories.Scrapers[0]);
        Assert.Equal("1", scraper.Id);          // the first artifact of the emptied database: the profile's scraper id
        var saved = await scope.ServiceProvider.GetRequiredService<IWatchProfileRepository>().SaveWatchProfileAsync(watch.Profile("0", AlertPriority.High));
        profileId = saved!.Id;

        var orchestrator = scope.ServiceProvider.GetRequiredService<IPreservationWatchOrchestrator>();
        await orchestrator.InitializeAsync();
        var result = await orchestrator.ExecuteWatchCycleAsync();
        await orchestrator.ShutdownAsync();

        Assert.True(result.IsSuccess, result.ErrorMessage);
        var stored = await scope.ServiceProvider.GetRequiredService<IAlertRepository>().GetAllAlertsAsync();
        Assert.Equal(result.Alerts.Select(a => a.Id).Order(), stored.Select(a => a.Id).Order());
        Assert.All(stored, a => Assert.Equal(result.Alerts.Single(r => r.Id == a.Id).Priority, a.Priority));
        var mails = watch.Mails();
        Assert.All(result.Alerts, a => Assert.Equal(a.Priority >= AlertPriority.High, mails.Any(m => m.Contains(a.Title))));
        Assert.Contains("PreservationRisk", File.ReadAllText(Path.Combine(watch.Folder, "ontology", $"alert_{result.Alerts[0].Id}.ttl")));
    }
}
