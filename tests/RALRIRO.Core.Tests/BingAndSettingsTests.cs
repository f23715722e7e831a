using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using RALRIRO.Core.Controllers;
using RALRIRO.Core.DataModel;
using Xunit;

namespace RALRIRO.Core.Tests
{
    public class BingAndSettingsTests
    {
        private static readonly int ArchivePort = FreePort();
        private static string lastArchiveQuery;

        // servicesettings.json is read once from the working directory: it is written before
        // the first access, with the wallpaper archive pointed at a local server.
        static BingAndSettingsTests()
        {
            File.WriteAllText("servicesettings.json", @"{
  ""arango_configuration"": { ""arangoDB_host"": ""127.0.0.1:8529"", ""arangoDB_database"": ""ralriro"", ""arangoDB_user"": ""root"", ""arangoDB_password"": ""pw"" },
  ""server_license"": { ""hostname_license_server"": ""127.0.0.1"", ""port_license_server"": ""27000"", ""timeout"": 30 },
  ""cake_properties"": { ""dbType"": ""MySQL"", ""dbServer"": ""127.0.0.1"", ""dbName"": ""cake"", ""dbUser"": ""cake"", ""indexerConfigurationIndex"": 2, ""languageJC"": 1 },
  ""bing_url"": ""http://127.0.0.1:" + ArchivePort + @"""
}");
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + ArchivePort + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    lastArchiveQuery = context.Request.Url.PathAndQuery;
                    var count = int.Parse(context.Request.QueryString["n"]);
                    var images = new string[count];
                    for (var i = 0; i < count; i++)
                        images[i] = "{\"urlbase\":\"/az/hprichbg/rb/Image" + i + "\",\"startdate\":\"2026120" + i + "\"}";
                    var body = Encoding.UTF8.GetBytes("{\"images\":[" + string.Join(",", images) + "],\"tooltips\":{\"next\":\"Next\"}}");
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        private static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        [Fact]
        public void ServiceSettings_ReadsTheJsonFile()
        {
            var settings = ServiceSettings.GetInstance;

            Assert.Equal("ralriro", settings.ArangoDatabaseConfiguration.DatabaseName);
            Assert.Equal("27000@127.0.0.1", settings.LicenseConfiguration.ToString());
            Assert.Equal("MySQL", settings.OntologyDatabaseConfiguration.DatabaseType);
            Assert.Equal(2, settings.OntologyDatabaseConfiguration.IndexerConfigurationIndex);
            Assert.Equal(string.Empty, new LicenseConfiguration { ServerAddress = "host" }.ToString());
        }

        // Reads the settings in the domain it runs in, keeping the failure's message or the database
        // name; a class of its own, so that the test class's static constructor does not run there.
        private static class SettingsReader
        {
            public static void Read()
            {
                try
                {
                    AppDomain.CurrentDomain.SetData("result", ServiceSettings.GetInstance?.ArangoDatabaseConfiguration.DatabaseName ?? "null");
                }
                catch (Exception e)
                {
                    AppDomain.CurrentDomain.SetData("result", "error: " + e.Message);
                }
            }
        }

        [Fact]
        public void ServiceSettings_AFailedReadGivesItsCauseAndIsReadAgain()
        {
            // A domain of its own reads the settings for the first time, as a new process does.
            var domain = AppDomain.CreateDomain("settings", null, AppDomain.CurrentDomain.SetupInformation);
            var json = File.ReadAllText("servicesettings.json");
            try
            {
                File.WriteAllText("servicesettings.json", json.Replace(@"""indexerConfigurationIndex"": 2", @"""indexerConfigurationIndex"": 300"));
                domain.DoCallBack(SettingsReader.Read);
                var failure = (string)domain.GetData("result");
                Assert.StartsWith("error: ", failure);
                Assert.Contains("indexerConfigurationIndex", failure);

                File.WriteAllText("servicesettings.json", json);
                domain.DoCallBack(SettingsReader.Read);
                Assert.Equal("ralriro", domain.GetData("result"));
            }
            finally
            {
                File.WriteAllText("servicesettings.json", json);
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void BingWallpaper_ReturnsTheArchiveImageUrls()
        {
            var port = FreePort();
            using (var host = WebHost.CreateDefaultBuilder()
                .UseUrls("http://127.0.0.1:" + port)
                .ConfigureServices(s => s.AddMvc().AddApplicationPart(typeof(BingController).Assembly))
                .Configure(app => app.UseMvc())
                .Build())
            {
                host.Start();
                var response = new HttpClient().GetAsync("http://127.0.0.1:" + port + "/bingWallpaper?numberOfWallpapers=3").Result;
                var urls = JsonConvert.DeserializeObject<string[]>(response.Content.ReadAsStringAsync().Result);

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Equal(3, urls.Length);
                Assert.Equal("http://127.0.0.1:" + ArchivePort + "/az/hprichbg/rb/Image2_1920x1080.jpg", urls[2]);
                Assert.StartsWith("/HPImageArchive.aspx?format=js&idx=0&n=3&mkt=", lastArchiveQuery);
            }
        }

        [Fact]
        public void BingWallpaper_ArchiveFailureIsA500WithTheMessage()
        {
            var failing = new BingController();
            // An unreachable archive makes the request throw: the controller answers 500 with the message.
            var previous = ServiceSettings.GetInstance.BingUrl;
            ServiceSettings.GetInstance.BingUrl = "http://127.0.0.1:" + FreePort();
            try
            {
                var error = failing.GetBingWallpapper(1);
                Assert.Equal(500, error.StatusCode);
                Assert.False(string.IsNullOrEmpty(error.Value as string));
            }
            finally { ServiceSettings.GetInstance.BingUrl = previous; }
        }
    }
}
