using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Quasator.Next.Services.Startup;

namespace Quasator.Next.Services.Tests;

[Collection(GrantedHostCollection.Name)]
public class StartTests
{
    [Fact]
    public void The_start_stops_when_the_licence_server_refuses_the_engine_licence()
    {
        var builder = WebApplication.CreateBuilder();
        builder.Configuration.AddInMemoryCollection(GrantedHost.Settings);
        builder.Configuration["CakeSettings:DbName"] = "quasator_next";

        var error = Assert.ThrowsAny<Exception>(() => InfrastructureBootstrap.Initialize(builder));

        Assert.Contains("Database connection failed: The license server '27000@127.0.0.1' refused feature 'SES_PORTAL_SERVER'", error.Message);
    }
}
