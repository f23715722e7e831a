using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.PreservationWatch.Core.Abstractions;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Entities.Notifications;
using Cake.PreservationWatch.Core.Enums;
using Cake.PreservationWatch.Infrastructure.AI;
using Cake.PreservationWatch.Infrastructure.Analyzer;
using Cake.PreservationWatch.Infrastructure.Analyzer.Strategies;
using Cake.PreservationWatch.Infrastructure.Configuration;
using Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;
using Cake.PreservationWatch.Infrastructure.Configuration.OntologyEntities;
using Cake.PreservationWatch.Infrastructure.Notifications;
using Cake.PreservationWatch.Infrastructure.Notifications.Providers;
using Cake.PreservationWatch.Infrastructure.OntologyService;
using Cake.PreservationWatch.Infrastructure.Plugins;
using Cake.PreservationWatch.Infrastructure.Providers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Cake.PreservationWatch.Infrastructure.Tests;

/// <summary>
/// Builds the watch's real stages around the in-memory repositories, the SMTP stand-in and a temporary folder.
/// </summary>
internal sealed class Watch : IDisposable
{
    public InMemoryRepositories Repositories { get; } = new();
    public string Folder { get; } = Directory.CreateTempSubdirectory("watch").FullName;
    public SmtpStandIn.SmtpServer Smtp { get; }
    public PreservationWatchOrchestrator Orchestrator { get; }
    public CrawlerManager Crawler { get; }
    public NotificationService Notifications { get; } = new([new EmailNotificationProvider(NullLogger<EmailNotificationProvider>.Instance)], NullLogger<NotificationService>.Instance);

    private readonly CancellationTokenSource _stop = new();

    public Watch(string profileId = "7")
    {
        Smtp = new SmtpStandIn.SmtpServer(0, Path.Combine(Folder, "mail"));
        Smtp.Start();
        _ = Smtp.RunAsync(_stop.Token);

        Repositories.Scrapers.Add(new ScraperPlugin { Id = "1", Name = "FolderPages", Description = "example plug-in", IsEnabled = true });
        Repositories.Profiles.Add(Profile("7", AlertPriority.High));

        string error = string.Empty;
        var engine = new SessionEngine();
        var cakeManager = new CakeManager(engine, new DataStore(engine, Cake.ConnectionFactory.Factory.Factory.CreateFactory(
            CAKEDBConnectionType.MySQL, "127.0.0.1", "none", "none", "none", false, string.Empty, ref error)));
        var llm = new LlmCandidateGenerator(Options.Create(new AiServiceOptions { UseSimulation = true }), cakeManager, NullLogger<LlmCandidateGenerator>.Instance);

        var pluginOptions = Options.Create(new PluginOptions { PluginsFolder = Path.Combine(AppContext.BaseDirectory, "plugins") });
        Crawler = new CrawlerManager(new PluginLoader(NullLogger<PluginLoader>.Instance, Repositories, pluginOptions), pluginOptions, NullLogger<CrawlerManager>.Instance);

        var analyzer = new AlertAnalyzerProcessor(
            [new CriticalFormatStrategy(), new KeywordSeverityStrategy(), new VersionTransitionStrategy(), new SupportExpiresStrategy()],
            new TechnologicalArtifactProvider(new ConfigurationBuilder().Build(), NullLogger<TechnologicalArtifactProvider>.Instance),
            Options.Create(new AnalyzerOptions()),
            NullLogger<AlertAnalyzerProcessor>.Instance);

        var ontology = new OntologyAlertService(Options.Create(new OntologyMappingOptions
        {
            BaseUri = "http://example.org/preservation#",
            Classes = new OntologyClasses { PreservationRisk = "PreservationRisk" },
            Properties = new OntologyProperties { Title = "label", Description = "description", Priority = "priority", CreatedAt = "createdAt", AffectedFormat = "affectsFormat" },
            FileStorage = new OntologyFileStorage { OutputDirectory = Path.Combine(Folder, "ontology"), FileName = "alert.ttl" }
        }));

        Orchestrator = new PreservationWatchOrchestrator(
            Repositories, Crawler, new AlertAnalysisOrchestrator([llm], NullLogger<AlertAnalysisOrchestrator>.Instance), analyzer,
            Repositories, Notifications, ontology, Options.Create(new WatchOptions { ProfileId = profileId }), NullLogger<PreservationWatchOrchestrator>.Instance);
    }

    public WatchProfile Profile(string id, AlertPriority minimumPriority) => new()
    {
        Id = id,
        Name = "Archive formats",
        Description = "TIFF and PDF holdings",
        TechnologicalArtifacts =
        [
            new TechnologicalArtifact { Name = "TIFF", Version = "6.0", ItemCount = 5400 },
            new TechnologicalArtifact { Name = "PDF", Version = "1.4", ItemCount = 1200 }
        ],
        ScraperPluginIds = ["1"],
        NotificationConfig = new NotificationConfig
        {
            MinimumPriority = minimumPriority,
            EnabledChannels = [NotificationChannel.Email],
            Recipients = [new NotificationRecipient { Name = "Curator", Address = "curator@example.org", Channel = NotificationChannel.Email }],
            ChannelOptions = [new SmtpConfig { Host = "127.0.0.1", Port = Smtp.Port, UseSsl = false, FromAddress = "watch@example.org" }]
        }
    };

    public string[] Mails() => Directory.Exists(Path.Combine(Folder, "mail"))
        ? Directory.GetFiles(Path.Combine(Folder, "mail")).Select(f => MimeKit.MimeMessage.Load(f).HtmlBody).ToArray()
        : [];

    public void Dispose()
    {
        _stop.Cancel();
        Smtp.Dispose();
        Crawler.UnloadPlugins();
        Directory.Delete(Folder, true);
    }
}
