/*
 * Starts the crawler service in process through its OnStart and OnStop, and asks it for a snapshot
 * through a WCF basic HTTP client. It then waits for the service to process one LocalFile task for
 * a missing file. The snapshot must report the database settings and two LocalFile threads. After
 * the service stops, the program's non-public Main is called through reflection.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Ralleno.NET.Services.Core;
using Ralleno.NET.Tests;
using Xunit;

namespace Ralleno.NET.Services.Crawler.Tests
{
    public class CrawlerServiceTests
    {
        /// <summary>
        /// Starts and stops the service the way the service host does.
        /// </summary>
        private class HostedCrawler : Crawler
        {
            /// <summary>
            /// Exposes the protected OnStart and OnStop so the test can drive the service's start
            /// and stop directly.
            /// </summary>
            public void StartService() { OnStart(new string[0]); }

            public void StopService() { OnStop(); }
        }

        [Fact]
        public void Service_RunsTheCrawlerAndAnswersGetSnapShot()
        {
            Assert.Equal("127.0.0.1", Ralleno.NET.Core.Utils.Utils.GetLocalIPv4());
            TaskDatabase.Create("ralleno_tests_service", typeof(Crawler).Assembly, "file:///tmp/ralleno-service-missing");

            // The listener from PortTurn.Take is held for the whole test and stopped in finally,
            // after the service.
            TcpListener turn = PortTurn.Take();
            HostedCrawler service = new HostedCrawler();
            service.StartService();
            try
            {
                ICrawlerService client = new ChannelFactory<ICrawlerService>(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:8848/crawler")).CreateChannel();
                RallenoCrawler snapShot = client.GetSnapShot();

                Assert.Equal(new[] { "127.0.0.1", "ralleno_tests_service", "MySQL", "ralleno" }, new[] { snapShot.DatabaseHost, snapShot.DatabaseName, snapShot.DatabaseType, snapShot.DatabaseUser });
                Assert.Equal(2, snapShot.Threads.Count);
                Assert.All(snapShot.Threads, thread => Assert.Equal("LocalFile", thread.Name));

                Stopwatch watch = Stopwatch.StartNew();
                // Scalar returns DBNull while the task's Success column is still NULL. Polling
                // stops at a result or after 30 seconds.
                while (TaskDatabase.Scalar("ralleno_tests_service", "SELECT `Success` FROM `LocalFile`") is DBNull && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Thread.Sleep(100);
                }
                // The task's file does not exist, so its result must be false.
                Assert.Equal(false, TaskDatabase.Scalar("ralleno_tests_service", "SELECT `Success` FROM `LocalFile`"));
            }
            finally
            {
                service.StopService();
                turn.Stop();
            }

            // Main goes on after the service host's Run returns, once the service has stopped.
            typeof(Crawler).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
        }
    }
}
