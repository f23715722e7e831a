using Cake.ConnectionFactory.Enums;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.PreservationWatch.Core.Entities;
using Cake.PreservationWatch.Infrastructure.AI;
using Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

namespace Cake.PreservationWatch.Infrastructure.Tests;

public class DeterministicCandidateGeneratorTests
{
    private static DeterministicCandidateGenerator Generator(string groupName, out SessionEngine engine)
    {
        engine = new SessionEngine();
        string error = string.Empty;
        var dataStore = new DataStore(engine, Cake.ConnectionFactory.Factory.Factory.CreateFactory(
            CAKEDBConnectionType.MySQL, "127.0.0.1", "none", "none", "none", false, string.Empty, ref error))
        { Indexer = new Cake.Indexer.Indexer(engine, null) };
        var options = new AiServiceOptions { CakeAnalysisOptions = new CakeAnalysisOptions { PatternGroupForIndex = groupName } };
        return new DeterministicCandidateGenerator(Options.Create(options), new CakeManager(engine, dataStore), NullLogger<DeterministicCandidateGenerator>.Instance);
    }

    [Fact]
    public async Task IndexesScrapedText_WithTheGroupsPatterns_OneCandidatePerItem()
    {
        var generator = Generator("Preservation", out var engine);
        var pattern = engine.AddPattern("end of support");
        pattern.AddSLOT(new Pattern_SLOT { NameRestriction = "deprecated" });
        var group = new Pattern_Group(engine, 900, "Preservation");
        group.AddPattern(pattern, 1);
        engine.Pattern_Groups.Add(group.InternalCode, group);

        Assert.True(await generator.InitializeAsync());
        var candidates = await generator.GenerateCandidatesAsync(
        [
            new ScrapedData { Id = "a", Content = "TIFF 6.0 is deprecated. Migrate soon, it is deprecated.", SourceUrl = "file:///a", ScraperName = "FolderPages", AffectedElements = "TIFF" },
            new ScrapedData { Id = "b", Content = "PNG is fine.", SourceUrl = "file:///b", ScraperName = "FolderPages" }
        ]);

        var candidate = Assert.Single(candidates);
        Assert.Equal("a", candidate.ScrapedDataId);
        Assert.Equal("TIFF", candidate.AffectedElement);
        Assert.Equal(["end of support", "end of support"], candidate.TriggerKeywords);
        Assert.Contains("deprecated", candidate.DetectedText);
    }

    [Fact]
    public async Task UnknownPatternGroup_DoesNotInitialize()
    {
        var generator = Generator("Preservation", out _);

        Assert.False(await generator.InitializeAsync());
    }
}
