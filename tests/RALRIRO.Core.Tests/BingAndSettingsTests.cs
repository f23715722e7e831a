/*
 * Checks that the service settings are read from servicesettings.json and that the wallpaper
 * controller turns an archive's JSON answer into image URLs. The static constructor writes the
 * settings file with bing_url aimed at a free loopback port. It then starts a background
 * HttpListener on that port that answers like the archive and records the last query it got. One
 * test hosts the controller's assembly in an ASP.NET Core web host on another free port and calls
 * it over HTTP. Another calls the controller directly after aiming the shared settings at a port
 * with no listener.
 */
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
        /// <summary>
        /// The field initializer runs before the static constructor body, so the settings file and
        /// the listener always get this same port.
        /// </summary>
        private static readonly int ArchivePort = FreePort();
        /// <summary>
        /// Holds the path and query of the latest archive request. The listener thread writes it,
        /// and the HTTP test reads it after its response has arrived.
        /// </summary>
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
                    // The listener answers with exactly n images, numbered from 0, each with an
                    // urlbase ending in Image and its index. A request with n=3 yields Image0 to
                    // Image2.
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

        /// <summary>
        /// Binds to port 0 so the OS picks an unused loopback port, reads which port it got, and
        /// releases it again.
        /// </summary>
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
                // numberOfWallpapers=3 must reach the archive as n=3 and give three URLs. The
                // third URL is the listener's address plus Image2's urlbase with _1920x1080.jpg
                // appended.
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
            // A port just released by FreePort has no listener, so the controller's archive
            // request fails. ServiceSettings is one shared instance, so the old URL is put back in
            // finally for the other tests.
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
