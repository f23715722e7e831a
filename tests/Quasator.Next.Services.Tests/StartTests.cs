/*
 * Runs InfrastructureBootstrap.Initialize on builders made from GrantedHost.Settings plus
 * overrides for each test, and checks where the start takes its database and licence source from.
 * The tests expect the start to throw when the licence server refuses the engine licence, and when
 * the SES server gives no answer. With an empty DbServer, the bootstrap asks the SES server named
 * in SesServerSettings for the parameters of DatabaseInformation:OntologyDatabaseId. The last test
 * answers that request itself through a loopback TcpListener.
 */
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Privara.Licensing;
using Quasator.Next.Services.Startup;
using Trc.Crypto;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class StartTests
{
    private static WebApplicationBuilder Builder(params (string Key, string? Value)[] settings)
    {
        var builder = WebApplication.CreateBuilder();
        builder.Configuration.AddInMemoryCollection(GrantedHost.Settings);
        // Later configuration sources override earlier ones, so each test's pairs replace the
        // matching shared settings.
        builder.Configuration.AddInMemoryCollection(settings.Select(s => new KeyValuePair<string, string?>(s.Key, s.Value)));
        return builder;
    }

    [Fact]
    public void The_start_stops_when_the_licence_server_refuses_the_engine_licence()
    {
        var builder = Builder(("CakeSettings:DbName", "quasator_next"));

        // ThrowsAny accepts any exception type, because the licence refusal arrives inside a
        // database connection error message.
        var error = Assert.ThrowsAny<Exception>(() => InfrastructureBootstrap.Initialize(builder));

        Assert.Contains("Database connection failed: The license server '27000@127.0.0.1' refused feature 'SES_PORTAL_SERVER'", error.Message);
    }

    [Fact]
    public void The_start_stops_when_the_SES_server_does_not_answer()
    {
        // An empty DbServer makes the bootstrap ask the SES server, and nothing answers on this
        // loopback port, so the information for database 3 cannot be obtained.
        var builder = Builder(("CakeSettings:DbServer", ""), ("SesServerSettings:Server", "127.0.0.1"),
            ("SesServerSettings:Port", "1"), ("DatabaseInformation:OntologyDatabaseId", "3"));

        var error = Assert.Throws<InvalidOperationException>(() => InfrastructureBootstrap.Initialize(builder));

        Assert.Equal("Cannot get database information from DatabaseId 3", error.Message);
    }

    [Fact]
    public async Task The_start_takes_the_database_and_licence_source_from_the_SES_server()
    {
        // The tokens are read by reflection from the service's KeyDataValues26 type, so the
        // password is encrypted with the same values the service uses to read it back.
        var keys = typeof(Program).Assembly.GetType("Quasator.Next.Services.KeyDataValues26")!;
        string Token(string name) => (string)keys.GetProperty(name)!.GetValue(null)!;
        var password = HybridService.GetInstance().EncryptText(TestDatabase.Password, Token("token1"), Token("token2"), Token("token3"));
        // Port 0 lets the system choose a free port, which is read back from LocalEndpoint for the
        // settings below.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var server = Task.Run(async () =>
        {
            while (true)
            {
                using var client = await listener.AcceptTcpClientAsync();
                using var reader = new StreamReader(client.GetStream());
                // A connection whose first line is not the parameter request for database 3 is
                // dropped, and the loop waits for the next one.
                if (await reader.ReadLineAsync() != "RQSPARAMETERS 3") continue;
                using var writer = new StreamWriter(client.GetStream());
                // The reply is newline-separated lines starting with OK; the assertions below show
                // that the licence source, the database name and the encrypted password from these
                // lines are taken up.
                await writer.WriteAsync(string.Join('\n', "OK", "27000@127.0.0.1", "2", "127.0.0.1", TestDatabase.Name, TestDatabase.User, password, "False", "0", "0") + "\n");
                return;
            }
        });
        var builder = Builder(("CakeSettings:DbServer", ""), ("SesServerSettings:Server", "127.0.0.1"),
            ("SesServerSettings:Port", ((IPEndPoint)listener.LocalEndpoint).Port.ToString()), ("DatabaseInformation:OntologyDatabaseId", "3"));

        var settings = InfrastructureBootstrap.Initialize(builder);
        // Initialize has already finished the exchange; awaiting the server task surfaces any
        // exception it raised.
        await server;
        listener.Stop();

        Assert.Equal(("MySQL", TestDatabase.Name, TestDatabase.Password), (settings.DbType, settings.DbName, settings.DbPassword));
        Assert.Equal("27000@127.0.0.1", FeatureManager.GetLicenseSource());
        Assert.Equal(1, settings.IndexerConfigurationId);
    }
}
