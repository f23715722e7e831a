using Cake.SemanticSearch.Core;
using Cake.SemanticSearch.Core.Models;
using Cake.SemanticSearch.Core.Providers.ElasticProvider;
using Cake.Services.Core.DataModel;
using Elasticsearch.Stub;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Quasator.Next.Domain.Configuration;
using Quasator.Next.Infrastructure.Managers;
using Quasator.Next.Infrastructure.Session;
using Quasator.Next.Infrastructure.Session.Configuration;
using Quasator.Next.Services.Authentication;
using Quasator.Next.Services.Session;
using Quasator.Next.Services.Startup.Extensions.AppBuilderExtensions;
using Quasator.Next.Services.Startup.Extensions.ServiceCollectionExtensions;

namespace Quasator.Next.Services.Tests;

/// <summary>
/// The service as Program starts it once the licence is granted: the internal engine session on the
/// test database, the registrations InfrastructureBootstrap makes after the licence, then Program's
/// own pipeline, served in memory.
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

        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ApplicationName = "Quasator.Next.Services" });
        builder.WebHost.UseTestServer();
        builder.Configuration.AddInMemoryCollection(Settings);
        builder.Host.UseAppSerilog(builder.Configuration);

        var cakeSettings = builder.Configuration.GetSection("CakeSettings").Get<CakeSettings>()!;
        var session = SesNextSessionManager.Connect(cakeSettings, out var error, new SesSessionConnectOptions("InternalAdmin", null, null, null))
            ?? throw new InvalidOperationException(error);
        SesNextSessionManager.Internal_SessionId = session.Id;
        SesNextSessionManager.Internal_Session = session;

        // The Elasticsearch stand-in on a free port of 127.0.0.1: what the setting ElasticSearch:Uri points at.
        _elastic = ElasticsearchServer.Create("http://127.0.0.1:0");
        await _elastic.StartAsync();
        var elasticUrl = _elastic.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        Search = new SemanticSearchClient(new ElasticProvider(elasticUrl, "artifacts", "", ""),
            new SemanticSearchParameters { Engine = session.Engine, Indexer = session.DataStore?.Indexer });

        var services = builder.Services;
        services.AddSingleton(new ElasticSettings(elasticUrl, "artifacts", "batch-logs", "", ""));
        services.AddSingleton(Search);
        services.AddSingleton<IStartupFilter, ClientAddressFilter>();
        services.AddSingleton(cakeSettings);
        services.Configure<JwtOptions>(builder.Configuration.GetSection("Jwt"));
        services.AddSingleton<JwtTokenService>();
        services.Configure<AuthenticationOptions>(builder.Configuration.GetSection("Authentication"));
        services.Configure<SecurityOptions>(builder.Configuration.GetSection("Security"));
        services.AddSingleton(new AiServiceOptions());
        services.AddSingleton(sp => new SesNextSessionCache(cakeSettings, sp.GetRequiredService<AiServiceOptions>(),
            sp.GetRequiredService<ILogger<SesNextSessionCache>>()));
        services.AddSingleton<SesSecuritySnapshotCache>();
        services.AddScoped<SesNextSessionInitializer>();

        services.AddSingleton(new Quasator.Next.Domain.Configuration.Preservation.PreservationConfigurationEndpoints(string.Empty, string.Empty, string.Empty, string.Empty, true));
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
    }

    public async Task DisposeAsync()
    {
        if (_app != null) await _app.DisposeAsync();
        if (_elastic != null) await _elastic.DisposeAsync();
    }
}
