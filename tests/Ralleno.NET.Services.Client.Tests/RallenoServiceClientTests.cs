using System;
using System.IO;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceProcess;
using Ralleno.NET.Services.Core;
using Ralleno.NET.Tests;
using Xunit;

namespace Ralleno.NET.Services.Client.Tests
{
    public class RallenoServiceClientTests
    {
        /// <summary>
        /// Starts and stops the service the way the service host does.
        /// </summary>
        private class HostedClient : Client
        {
            public void StartService() { OnStart(new string[0]); }

            public void StopService() { OnStop(); }
        }

        [Fact]
        public void Service_AnswersTheAgentOverWcf()
        {
            string folder = Path.GetDirectoryName(typeof(Client).Assembly.Location);
            File.Delete(Path.Combine(folder, "RallenoConfiguration.json"));

            TcpListener turn = PortTurn.Take();
            HostedClient service = new HostedClient();
            service.StartService();
            try
            {
                IRallenoService agent = new ChannelFactory<IRallenoService>(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:8848/skynet")).CreateChannel();

                // Mono has no service manager: the start is not carried out and the crawler service reads as stopped.
                RallenoMachine started = agent.StartClient("{ \"CrawlerSettings\": {} }", false);
                Assert.Equal("{ \"CrawlerSettings\": {} }", File.ReadAllText(Path.Combine(folder, "RallenoConfiguration.json")));
                Assert.Equal(ServiceControllerStatus.Stopped, started.status);

                RallenoMachine machine = agent.StatusClient();
                Assert.Equal(Environment.MachineName.ToLower(), machine.name);
                Assert.Equal("127.0.0.1", machine.ip);
                Assert.False(string.IsNullOrEmpty(machine.operative_system));
                // No crawler process runs: its memory and start time read -1.
                Assert.Equal("-1", machine.memory_usage);
                Assert.Equal("-1", machine.start_at);

                Assert.Equal(folder, agent.LocationClient());

                // The stop fails (no service manager): the answer is the machine as it stands.
                RallenoMachine stopped = agent.StopClient();
                Assert.Equal(machine.name, stopped.name);
                Assert.Equal(ServiceControllerStatus.Stopped, stopped.status);
            }
            finally
            {
                service.StopService();
                turn.Stop();
            }
        }
    }
}
