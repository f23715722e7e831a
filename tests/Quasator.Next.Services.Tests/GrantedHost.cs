using Cake.SemanticSearch.Core;
using Cake.Services.Core.DataModel;
using Elasticsearch.Stub;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Quasator.Next.Services.Startup;
using Quasator.Next.Services.Startup.Extensions.AppBuilderExtensions;
using Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

namespace Quasator.Next.Services.Tests;

/// <summary>
/// The service as Program starts it, with the engine licence granted for the test database only
/// (ServiceSession.EngineConnector), served in memory.
/// </summary>
public sealed class GrantedHost : IAsyncLifetime
{
    private WebApplication? _app;

    public static readonly Dictionary<string, string?> Settings = new()
    {
        ["CakeSettings:DbType"] = "MySQL",
        ["CakeSettings:DbServer"] = TestDatabase.Server,
        ["CakeSettings:DbName"] = TestDatabase.Name,
        ["CakeSettings:DbUser"] = TestDatabase.User,
        ["CakeSettings:DbPassword"] = TestDatabase.Password,
        ["CakeSettings:CreateSessionIfNotExists"] = "true",
        ["LicenseServerSettings:Hostname"] = "127.0.0.1",
        ["LicenseServerSettings:Port"] = "27000",
        ["Jwt:SecretKey"] = "a-test-signing-key-of-more-than-32-bytes",
        ["Jwt:CookieName"] = "auth",
        ["Tools:Search"] = "true",
        ["Tools:Quality"] = "true",
        ["Tools:Measures"] = "false",
        ["Tools:Sherlock"] = "no",
        ["Tools:Traceability"] = "false",
        ["Security:AccessLevelMinRefreshIntervalSeconds"] = "0",
        ["ElasticSearch:IndexName"] = "artifacts",
        ["PreservationFormats:IsSimulation"] = "true",
    };

    private int _clients;

    private WebApplication? _elastic;

    /// <summary>
    /// The search client over the Elasticsearch stand-in, as InfrastructureBootstrap registers it.
    /// </summary>
    public SemanticSearchClient Search { get; private set; } = null!;

    /// <summary>
    /// Each client comes from its own address, so that the login rate limit (per address) counts each
    /// client apart, as it counts the browsers of a real deployment.
    /// </summary>
    public HttpClient CreateClient()
    {
        var client = _app!.GetTestServer().CreateClient();
        var number = Interlocked.Increment(ref _clients);
        client.DefaultRequestHeaders.Add(ClientAddressHeader, $"10.0.{number / 250}.{number % 250 + 1}");
        return client;
    }

    /// <summary>
    /// A handler into the in-memory server, for clients (as the hub's) that build their own requests.
    /// </summary>
    public HttpMessageHandler CreateHandler() => _app!.GetTestServer().CreateHandler();

    /// <summary>
    /// The service's container (its singletons: the session cache...).
    /// </summary>
    public IServiceProvider Services => _app!.Services;

    private const string ClientAddressHeader = "X-Test-Client-Address";

    private sealed class ClientAddressFilter : IStartupFilter
    {
        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
        {
            app.Use((context, nextMiddleware) =>
            {
                if (System.Net.IPAddress.TryParse(context.Request.Headers[ClientAddressHeader], out var address))
                    context.Connection.RemoteIpAddress = address;
                return nextMiddleware(context);
            });
            next(app);
        };
    }

    public async Task InitializeAsync()
    {
        TestDatabase.Reset();
        if (ServiceSession.EngineConnector is not GrantedEngineConnector)
            ServiceSession.EngineConnector = new GrantedEngineConnector(ServiceSession.EngineConnector, TestDatabase.Name);

        // The Elasticsearch stand-in on a free port of 127.0.0.1: what the setting ElasticSearch:Uri points at.
        _elastic = ElasticsearchServer.Create("http://127.0.0.1:0");
        await _elastic.StartAsync();
        var elasticUrl = _elastic.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();

        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ApplicationName = "Quasator.Next.Services" });
        builder.WebHost.UseTestServer();
        builder.Configuration.AddInMemoryCollection(Settings);
        builder.Configuration["ElasticSearch:Uri"] = elasticUrl;
        builder.Host.UseAppSerilog(builder.Configuration);
        builder.Services.AddSingleton<IStartupFilter, ClientAddressFilter>();

        // Program.Main's steps.
        InfrastructureBootstrap.Initialize(builder);
        var services = builder.Services;
        services.AddAppDatabase();
        services.AddAppCors();
        services.AddAppControllers();
        services.AddApplicationServices(builder.Configuration);
        services.AddAppAuth();
        services.AddAppRateLimiter();
        services.AddAppMediatR();
        services.AddAppSwagger();

        _app = builder.Build();
        _app.UseAppMiddleware();
        await _app.StartAsync();
        Search = _app.Services.GetRequiredService<SemanticSearchClient>();
    }

    public async Task DisposeAsync()
    {
        if (_app != null) await _app.DisposeAsync();
        if (_elastic != null) await _elastic.DisposeAsync();
    }
}
