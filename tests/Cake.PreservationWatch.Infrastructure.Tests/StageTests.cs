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
        TechnologicalArtifactProvider Provider(string password) => new(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["PreservationFormats:AuthorizationEndpoint"] = $"http://127.0.0.1:{port}/login",
            ["PreservationFormats:PreservationFormatsEndpoint"] = $"http://127.0.0.1:{port}/formats",
            ["PreservationFormats:UserName"] = "watch",
            ["PreservationFormats:Password"] = password
        }).Build(), NullLogger<TechnologicalArtifactProvider>.Instance);
        var provider = Provider("watch");

        Assert.Equal(3, (await provider.GetAllAsync()).Count);
        var tiff = Assert.Single(await provider.SearchAsync("tiff", "6.0"));
        Assert.Equal((MetadataType.Format, "image/tiff"), (tiff.MetadataType, tiff.AdditionalMetadata["FullName"]));
        Assert.Equal("", Assert.Single(await provider.GetByMetadataTypeAsync(MetadataType.DigestAlgorithm)).Version);
        Assert.Equal(2, await provider.GetItemCountByFormatAsync("TIFF"));

        Assert.Empty(await Provider("wrong").GetAllAsync());
        listener.Stop();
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
