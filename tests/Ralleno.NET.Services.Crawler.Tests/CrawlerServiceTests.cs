using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Transactions;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Ralleno.NET.Services.Core;
using Ralleno.NET.Services.Tests;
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
            public void StartService() { OnStart(new string[0]); }

            public void StopService() { OnStop(); }
        }

        private static void Execute(string dataBase, string sql)
        {
            string error = string.Empty;
            using (IDbConnection connection = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", dataBase, "ralleno", "ralleno", false, string.Empty, ref error).CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Outside any ambient transaction: Mono's WCF client leaves one on the calling thread.
        /// </summary>
        private static object Scalar(string sql)
        {
            string error = string.Empty;
            using (new TransactionScope(TransactionScopeOption.Suppress))
            using (IDbConnection connection = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", "ralleno_tests_service", "ralleno", "ralleno", false, string.Empty, ref error).CreateConnection())
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return command.ExecuteScalar();
                }
            }
        }

        [Fact]
        public void Service_RunsTheCrawlerAndAnswersGetSnapShot()
        {
            Assert.Equal("127.0.0.1", Ralleno.NET.Core.Utils.Utils.GetLocalIPv4());
            Execute(string.Empty, "DROP DATABASE IF EXISTS `ralleno_tests_service`; CREATE DATABASE `ralleno_tests_service`");
            Execute("ralleno_tests_service", "CREATE TABLE `LocalFile` (`Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Uri` VARCHAR(2048) NOT NULL, `LocalFile` VARCHAR(2048) NULL, " +
                "`Success` TINYINT(1) NULL, `Error` TEXT NULL, `ProcessDate` DATETIME NULL, `CreationDate` DATETIME NOT NULL, `CommunicationProtocol` VARCHAR(32) NULL, " +
                "`DocId` BIGINT NOT NULL DEFAULT 0, `IsClustering` BIGINT NOT NULL DEFAULT 0); " +
                "INSERT INTO `LocalFile` (`Uri`, `CreationDate`) VALUES ('file:///tmp/ralleno-service-missing', NOW())");
            // The configuration beside the exe (the example's, copied with the build), pointed at the test database.
            string folder = Path.GetDirectoryName(typeof(Crawler).Assembly.Location);
            string file = Path.Combine(folder, "RallenoConfiguration.json");
            File.WriteAllText(file, File.ReadAllText(file).Replace("ralleno_example", "ralleno_tests_service"));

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
                while (Scalar("SELECT `Success` FROM `LocalFile`") is DBNull && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Thread.Sleep(100);
                }
                Assert.Equal(false, Scalar("SELECT `Success` FROM `LocalFile`"));
            }
            finally
            {
                service.StopService();
                turn.Stop();
            }
        }
    }
}
