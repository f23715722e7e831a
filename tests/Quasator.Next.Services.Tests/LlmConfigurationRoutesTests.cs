/*
 * Checks the LLM configuration routes and the watch analysis service's lookup of a configuration
 * by name. Each test empties llm_configurations and inserts its own rows through Execute, so it
 * does not depend on rows other tests left. MessageLogger keeps every formatted log message, so
 * the service's outcome can be read from the last one.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Cake.PreservationWatch.Infrastructure;
using Cake.PreservationWatch.Infrastructure.AI;
using Cake.PreservationWatch.Infrastructure.Configuration.AiServiceConfiguration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MySqlConnector;
using Quasator.Next.Infrastructure.Managers;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class LlmConfigurationRoutesTests
{
    private readonly GrantedHost _host;

    public LlmConfigurationRoutesTests(GrantedHost host) => _host = host;

    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response)
    {
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    private static void Execute(string sql)
    {
        // Opens one connection per statement and disposes it, with the command, at the end of the
        // call.
        using var connection = new MySqlConnection($"Server={TestDatabase.Server};Database={TestDatabase.Name};User={TestDatabase.User};Password={TestDatabase.Password}");
        connection.Open();
        using var command = new MySqlCommand(sql, connection);
        command.ExecuteNonQuery();
    }

    [Fact]
    public async Task The_active_configuration_is_read_and_its_context_detection_changed()
    {
        Execute("DELETE FROM llm_configurations");
        var client = await SessionRoutesTests.LoginAsync(_host, "alice", "device-c");
        // With the table empty there is no active configuration, so the route answers 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/sherlock/configuration/active")).StatusCode);

        // Only 'Main' has IsActive 1, so it is the active one, while 'Spare' counts only toward
        // the two listed configurations.
        Execute("INSERT INTO llm_configurations (Name, IsActive, MainModelName, MaxTokens, Temperature) VALUES ('Spare', 0, 'small', 1000, 0.2), ('Main', 1, 'large', 4000, 0.5)");
        Assert.Equal(2, (await JsonAsync(await client.GetAsync("/sherlock/configuration"))).GetArrayLength());
        var active = await JsonAsync(await client.GetAsync("/sherlock/configuration/active"));
        Assert.Equal("Main", active.GetProperty("name").GetString());
        // The insert sets no context detection, so the flag reads false before the patch.
        Assert.False(active.GetProperty("autoDetectContext").GetBoolean());

        var patch = new HttpRequestMessage(HttpMethod.Patch, "/sherlock/configuration/active/auto-detect-context") { Content = JsonContent.Create(new { autoDetectContext = true }) };
        // The patch answer carries the changed flag, and the following read shows that it was
        // stored.
        Assert.True((await JsonAsync(await client.SendAsync(patch))).GetProperty("autoDetectContext").GetBoolean());
        Assert.True((await JsonAsync(await client.GetAsync("/sherlock/configuration/active"))).GetProperty("autoDetectContext").GetBoolean());
    }
    [Fact]
    public async Task The_watch_analysis_takes_a_kept_LLM_configuration_by_name_and_none_for_an_unknown_name()
    {
        Execute("DELETE FROM llm_configurations");
        // 'Main' is stored inactive, and with UseActiveLlms false it is still found by the name
        // given as LlmName.
        Execute("INSERT INTO llm_configurations (Name, IsActive, MainModelName) VALUES ('Main', 0, 'large')");
        var session = SesNextSessionManager.Internal_Session;
        var logger = new MessageLogger();
        // Each call builds a fresh service over the internal session's engine and data store but
        // shares one logger, so Messages.Last() holds the latest call's final message.
        Task<bool> InitializeAsync(string name) => new LlmAnalysisService(Options.Create(new AiServiceOptions { UseActiveLlms = false, LlmName = name }),
            new CakeManager(session.Engine, session.DataStore), logger).InitializeAsync();

        Assert.False(await InitializeAsync("Unknown"));
        Assert.Equal("LLM Controller initialized but failed to find configuration for model: Unknown", logger.Messages.Last());
        // The kept configuration is found; no LLM service answers it.
        Assert.False(await InitializeAsync("Main"));
        Assert.Equal("Failed to connect to LLM service with model Main. Error: No LLM service is available.", logger.Messages.Last());
    }

    /// <summary>
    /// Enabled for every level and keeping no scopes, it stores the formatter's text of each entry
    /// in call order.
    /// </summary>
    private sealed class MessageLogger : ILogger<LlmAnalysisService>
    {
        public List<string> Messages { get; } = new();

        public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

        public bool IsEnabled(LogLevel logLevel) => true;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
            => Messages.Add(formatter(state, exception));
    }
}
