using System.Net;
using System.Text;
using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Core.Entities.Notifications;
using Cake.PreservationWatch.Core.Enums;
using Cake.PreservationWatch.Infrastructure.AI;
using Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;
using Cake.PreservationWatch.Infrastructure.Providers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Cake.PreservationWatch.Infrastructure.Tests;

public class StageTests
{
    private static PreservationAlert Alert(AlertPriority priority) =>
        new() { Id = priority.ToString(), Title = $"[{priority}] alert", AffectedFormat = "TIFF", Priority = priority };

    [Fact]
    public async Task Notify_OnlyAlertsAtOrAboveTheMinimum_AndNothingWhenNoneIs()
    {
        using var watch = new Watch();
        var profile = watch.Profile("7", AlertPriority.High);

        Assert.False(await watch.Notifications.NotifyAsync(new NotificationPayload { Profile = profile, Alerts = [Alert(AlertPriority.Medium)] }));
        Assert.Empty(watch.Mails());

        Assert.True(await watch.Notifications.NotifyAsync(new NotificationPayload { Profile = profile, Alerts = [Alert(AlertPriority.Critical), Alert(AlertPriority.Low)] }));
        var mail = Assert.Single(watch.Mails());
        Assert.Contains("[Critical] alert", mail);
        Assert.DoesNotContain("[Low] alert", mail);
    }

    [Fact]
    public async Task Crawler_Simulation_AndUnknownScraper()
    {
        using var watch = new Watch(simulateScrapers: true);

        Assert.Equal(0, await watch.Crawler.LoadPluginsAsync(["1"]));
        Assert.InRange((await watch.Crawler.ExecuteAllScrapersAsync()).Count, 5, 14);
        Assert.Empty(await watch.Crawler.ExecuteScraperAsync("missing"));
    }

    [Fact]
    public async Task FormatsProvider_ReadsTheService_AndGivesNothingWhenItIsDown()
    {
        using var listener = new HttpListener();
        var port = Random.Shared.Next(20000, 40000);
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var requests = new List<string>();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                requests.Add(context.Request.Url!.PathAndQuery);
                var body = context.Request.Url.AbsolutePath.EndsWith("count")
                    ? "5400"
                    : "[{\"name\":\"TIFF\",\"version\":\"6.0\",\"itemCount\":5400,\"metadataType\":\"Compression\"}]";
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        });
        var settings = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { [TechnologicalArtifactProvider.BaseUrlSetting] = $"http://127.0.0.1:{port}/" }).Build();
        var provider = new TechnologicalArtifactProvider(settings, NullLogger<TechnologicalArtifactProvider>.Instance);

        var artifact = Assert.Single(await provider.SearchAsync("TIFF", "6.0"));
        Assert.Equal(("TIFF", "6.0", 5400, MetadataType.Compression), (artifact.Name, artifact.Version, artifact.ItemCount, artifact.MetadataType));
        Assert.Equal(5400, await provider.GetItemCountByFormatAsync("TIFF"));
        Assert.Equal(["/formats?format=TIFF&version=6.0", "/formats/count?format=TIFF"], requests);

        listener.Stop();
        Assert.Empty(await provider.GetAllAsync());
        Assert.Equal(0, await provider.GetItemCountByFormatAsync("TIFF"));
    }

    [Fact]
    public async Task LlmGenerator_WithoutLlmService_IsNotReady_AndAnswersNoCandidates()
    {
        string error = string.Empty;
        var engine = new SessionEngine();
        var cakeManager = new CakeManager(engine, new DataStore(engine, Cake.ConnectionFactory.Factory.Factory.CreateFactory(
            CAKEDBConnectionType.MySQL, "127.0.0.1", "none", "none", "none", false, string.Empty, ref error)));
        var generator = new LlmCandidateGenerator(Options.Create(new AiServiceOptions { UseSimulation = false }), cakeManager, NullLogger<LlmCandidateGenerator>.Instance);

        Assert.False(await generator.InitializeAsync());
        Assert.Empty(await generator.GenerateCandidatesAsync([new ScrapedData { Content = "TIFF 5.0 is deprecated", SourceUrl = "file:///x", ScraperName = "x" }]));
    }
}
