using System;
using System.IO;
using System.ServiceProcess;
using Ralleno.NET.Services.Core;
using Xunit;

namespace Ralleno.NET.Services.Client.Tests
{
    public class RallenoServiceClientTests
    {
        [Fact]
        public void Agent_WritesTheConfigurationAndReportsTheMachine()
        {
            RallenoServiceClient agent = new RallenoServiceClient();
            string folder = Path.GetDirectoryName(typeof(RallenoServiceClient).Assembly.Location);
            File.Delete(Path.Combine(folder, "RallenoConfiguration.json"));

            // Mono has no service manager: the start is not carried out and the service reads as stopped.
            RallenoMachine started = agent.StartClient("{ \"CrawlerSettings\": {} }", false);
            Assert.Equal("{ \"CrawlerSettings\": {} }", File.ReadAllText(Path.Combine(folder, "RallenoConfiguration.json")));
            Assert.Equal(ServiceControllerStatus.Stopped, started.status);

            RallenoMachine machine = agent.StatusClient();
            Assert.Equal(Environment.MachineName.ToLower(), machine.name);
            Assert.Equal(Ralleno.NET.Core.Utils.Utils.GetLocalIPv4(), machine.ip);
            Assert.False(string.IsNullOrEmpty(machine.operative_system));
            // No crawler process runs: its memory and start time read -1.
            Assert.Equal("-1", machine.memory_usage);
            Assert.Equal("-1", machine.start_at);

            Assert.Equal(folder, agent.LocationClient());
            Assert.Null(agent.StopClient().name);
        }
    }
}
