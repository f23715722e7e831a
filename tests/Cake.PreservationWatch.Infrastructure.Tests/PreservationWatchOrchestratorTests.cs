namespace Cake.PreservationWatch.Infrastructure.Tests;

public class PreservationWatchOrchestratorTests
{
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
