using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Cake.ConnectionFactory.Enums;
using Cake.ConnectionFactory.Factory;
using Xunit;

namespace Ralleno.NET.GUI.CommandPrompt.Tests
{
    public class CommandPromptCrawlerTests
    {
        private static object Execute(string dataBase, string sql)
        {
            string error = string.Empty;
            using (IDbConnection connection = Factory.CreateFactory(CAKEDBConnectionType.MySQL, "127.0.0.1", dataBase, "ralleno", "ralleno", false, string.Empty, ref error).CreateConnection())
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
        public void ConsoleCrawler_ProcessesTheTasksAndShowsItsThreads()
        {
            Execute(string.Empty, "DROP DATABASE IF EXISTS `ralleno_tests_console`; CREATE DATABASE `ralleno_tests_console`");
            Execute("ralleno_tests_console", "CREATE TABLE `LocalFile` (`Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY, `Uri` VARCHAR(2048) NOT NULL, `LocalFile` VARCHAR(2048) NULL, " +
                "`Success` TINYINT(1) NULL, `Error` TEXT NULL, `ProcessDate` DATETIME NULL, `CreationDate` DATETIME NOT NULL, `CommunicationProtocol` VARCHAR(32) NULL, " +
                "`DocId` BIGINT NOT NULL DEFAULT 0, `IsClustering` BIGINT NOT NULL DEFAULT 0); " +
                "INSERT INTO `LocalFile` (`Uri`, `CreationDate`) VALUES ('file:///etc/hostname', NOW()), ('file:///tmp/ralleno-console-missing', NOW())");
            // The configuration beside the exe (the example's, copied with the build), pointed at the test database.
            string folder = Path.GetDirectoryName(typeof(CommandPromptCrawlerTests).Assembly.Location);
            string file = Path.Combine(folder, "RallenoConfiguration.json");
            File.WriteAllText(file, File.ReadAllText(file).Replace("ralleno_example", "ralleno_tests_console"));

            ProcessStartInfo start = new ProcessStartInfo("mono", "Ralleno.NET.GUI.CommandPrompt.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process crawler = Process.Start(start))
            {
                StringBuilder output = new StringBuilder();
                crawler.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
                crawler.BeginOutputReadLine();
                Stopwatch watch = Stopwatch.StartNew();
                while (Execute("ralleno_tests_console", "SELECT COUNT(*) FROM `LocalFile` WHERE `Success` IS NOT NULL").ToString() != "2" && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Thread.Sleep(200);
                }
                Thread.Sleep(1000);
                crawler.Kill();
                crawler.WaitForExit();

                Assert.Equal(true, Execute("ralleno_tests_console", "SELECT `Success` FROM `LocalFile` WHERE `Uri` = 'file:///etc/hostname'"));
                Assert.Equal(false, Execute("ralleno_tests_console", "SELECT `Success` FROM `LocalFile` WHERE `Uri` = 'file:///tmp/ralleno-console-missing'"));
                Assert.Contains("Contoso Systems Scalability Platform Crawler", output.ToString());
                Assert.Contains("LocalFile\tfile:///etc/hostname", output.ToString());
            }
        }
    }
}
