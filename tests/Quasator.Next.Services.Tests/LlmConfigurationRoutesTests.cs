using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using MySqlConnector;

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
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/sherlock/configuration/active")).StatusCode);

        Execute("INSERT INTO llm_configurations (Name, IsActive, MainModelName, MaxTokens, Temperature) VALUES ('Spare', 0, 'small', 1000, 0.2), ('Main', 1, 'large', 4000, 0.5)");
        Assert.Equal(2, (await JsonAsync(await client.GetAsync("/sherlock/configuration"))).GetArrayLength());
        var active = await JsonAsync(await client.GetAsync("/sherlock/configuration/active"));
        Assert.Equal("Main", active.GetProperty("name").GetString());
        Assert.False(active.GetProperty("autoDetectContext").GetBoolean());

        var patch = new HttpRequestMessage(HttpMethod.Patch, "/sherlock/configuration/active/auto-detect-context") { Content = JsonContent.Create(new { autoDetectContext = true }) };
        Assert.True((await JsonAsync(await client.SendAsync(patch))).GetProperty("autoDetectContext").GetBoolean());
        Assert.True((await JsonAsync(await client.GetAsync("/sherlock/configuration/active"))).GetProperty("autoDetectContext").GetBoolean());
    }
}
