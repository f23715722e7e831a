using Cake.PreservationWatch.Core.Enums;

namespace Cake.PreservationWatch.Infrastructure.Tests;

public class PreservationWatchOrchestratorTests
{
    [Fact]
    public async Task WatchCycle_StoresPrioritisedAlerts_MailsThoseAboveMinimum_ExportsTurtle()
    {
        using var watch = new Watch();
        await watch.Orchestrator.InitializeAsync();

        var result = await watch.Orchestrator.ExecuteWatchCycleAsync();

        Assert.True(result.IsSuccess, result.ErrorMessage);
        Assert.Equal(1, result.ScrapersExecuted);
        Assert.Equal(2, result.TotalScrapedEntries);          // the PNG page names no monitored format
        Assert.NotEmpty(watch.Repositories.Alerts);
        Assert.Equal(result.Alerts, watch.Repositories.Alerts);
        Assert.All(result.Alerts, a => Assert.True(a.PriorityScore > 0));

        var mailed = result.Alerts.Where(a => a.Priority >= AlertPriority.High).ToList();
        var mails = watch.Mails();
        Assert.Equal(mailed.Count > 0 ? 1 : 0, mails.Length);
        foreach (var alert in result.Alerts)
        {
            Assert.Equal(alert.Priority >= AlertPriority.High, mails.Any(m => m.Contains(alert.Title)));
        }

        var turtle = File.ReadAllText(Directory.GetFiles(Path.Combine(watch.Folder, "ontology"), $"alert_{result.Alerts[0].Id}.ttl").Single());
        Assert.Contains("PreservationRisk", turtle);
        Assert.Contains(result.Alerts[0].Priority.ToString(), turtle);
    }

    [Fact]
    public async Task Cycle_BeforeInitialize_Fails()
    {
        using var watch = new Watch();

        var result = await watch.Orchestrator.ExecuteWatchCycleAsync();

        Assert.False(result.IsSuccess);
        Assert.Equal(0, result.AlertsCreated);
    }

    [Fact]
    public async Task Initialize_UnknownProfile_Throws()
    {
        using var watch = new Watch(profileId: "404");

        await Assert.ThrowsAsync<InvalidOperationException>(() => watch.Orchestrator.InitializeAsync());
    }

    [Fact]
    public async Task ShutdownUnloadsPlugins_AndLaterCyclesFail()
    {
        using var watch = new Watch();
        await watch.Orchestrator.InitializeAsync();
        Assert.Single(watch.Crawler.LoadedPlugins);

        await watch.Orchestrator.ShutdownAsync();

        Assert.Empty(watch.Crawler.LoadedPlugins);
        Assert.False((await watch.Orchestrator.ExecuteWatchCycleAsync()).IsSuccess);
    }
}
