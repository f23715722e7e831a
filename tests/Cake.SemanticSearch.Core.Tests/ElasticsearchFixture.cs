/*
 * Runs a local ElasticsearchServer for a test class and fills it with test data. InitializeAsync
 * starts the server on a port chosen at bind time and reads back the address it actually bound. It
 * then builds a SemanticSearchClient over an ElasticProvider for the "artifacts" index and indexes
 * three artifacts through that provider's own client. With IClassFixture, each test class gets one
 * instance shared by its tests. Every test in a class therefore sees the same three artifacts.
 * DisposeAsync stops the server and releases it.
 */
using Cake.SemanticSearch.Core;
using Cake.SemanticSearch.Core.Models.Documents;
using Cake.SemanticSearch.Core.Providers.ElasticProvider;
using Elasticsearch.Stub;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;

namespace Cake.SemanticSearch.Core.Tests;

/// <summary>
/// The Elasticsearch stand-in on a free port of 127.0.0.1, with a few artifacts indexed through the
/// provider's client, and the search client over it.
/// </summary>
public sealed class ElasticsearchFixture : IAsyncLifetime
{
    private WebApplication? _server;

    public SemanticSearchClient Client { get; private set; } = null!;

    public string Url { get; private set; } = string.Empty;

    public async Task InitializeAsync()
    {
        // Port 0 lets the system pick a free port, so the real address has to be read from the
        // server after it starts.
        _server = ElasticsearchServer.Create("http://127.0.0.1:0");
        await _server.StartAsync();
        // Url holds the first address the server reports, and the provider is built on that
        // address.
        Url = _server.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        Client = new SemanticSearchClient(new ElasticProvider(Url, "artifacts", "elastic", "elastic"), null);
        // The values are chosen so each filter singles out an artifact. REQ-1 and TC-1 share
        // module 10 and the words "braking distance", REQ-2 is alone in module 20, TC-1 is the
        // only TestCase, and the three modification dates fall in different months.
        var artifacts = new[]
        {
            new ArtifactDto { Id = "REQ-1", CodeInSource = "1", Name = "Braking distance", Description = "The train shall stop within the braking distance.", TypeInSource = "Requirement", ArtifactTypeJC = 3, ModuleId = 10, ModuleName = "Brakes", ModificationDate = new DateTime(2026, 3, 5) },
            new ArtifactDto { Id = "REQ-2", CodeInSource = "2", Name = "Door opening", Description = "Doors shall open only when the train is stopped.", TypeInSource = "Requirement", ArtifactTypeJC = 3, ModuleId = 20, ModuleName = "Doors", ModificationDate = new DateTime(2026, 6, 1) },
            new ArtifactDto { Id = "TC-1", CodeInSource = "3", Name = "Braking test", Description = "Measure the braking distance at full speed.", TypeInSource = "TestCase", ArtifactTypeJC = 7, ModuleId = 10, ModuleName = "Brakes", ModificationDate = new DateTime(2026, 9, 9) },
        };
        foreach (var artifact in artifacts)
        {
            // Each artifact's Id is used as the document id. A failed index call throws with the
            // client's debug text, so the fixture fails instead of letting tests run against
            // partial data.
            var response = await Client.Provider.ElasticsearchClient.IndexAsync(artifact, i => i.Index("artifacts").Id(artifact.Id!));
            if (!response.IsValidResponse) throw new InvalidOperationException(response.DebugInformation);
        }
    }

    public async Task DisposeAsync()
    {
        // _server is null when InitializeAsync failed before creating it, and then there is
        // nothing to stop.
        if (_server is not null)
        {
            await _server.StopAsync();
            await _server.DisposeAsync();
        }
    }
}
