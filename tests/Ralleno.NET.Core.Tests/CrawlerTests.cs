/*
 * Runs the crawler end to end against a local MySQL task database. Each test writes a URI-types
 * XML file and a JSON configuration into a fresh temporary folder, builds the crawler from them,
 * starts it, and polls the task table until no row is pending. One test crawls local files with
 * LocalFileProcessor on two threads. Another uses RuleProcessor on one thread to check failures
 * and deletions. A third checks that a wrong processor class is refused while the configuration is
 * read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Ralleno.NET.Core.Configuration;
using Ralleno.NET.Core.CrawlerOLD;
using Ralleno.NET.Processors.Example;
using Xunit;

namespace Ralleno.NET.Core.Tests
{
    public class CrawlerTests
    {
        /// <summary>
        /// A configuration file with one URI type, read as the programs read it.
        /// </summary>
        private static Crawler CrawlerFor(string dataBase, string uriType, Type processor, int threads)
        {
            // Each call gets a new folder named with a GUID without dashes, so tests never share
            // configuration files.
            string folder = Path.Combine(Path.GetTempPath(), "ralleno-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "UriTypes.xml"),
                $"<UriTypes><XMLUriTypeSettings><CanBeProcessed>true</CanBeProcessed><Name>{uriType}</Name>" +
                $"<ProcessorAssembly>{processor.Assembly.Location}</ProcessorAssembly><ProcessorFullname>{processor.FullName}</ProcessorFullname>" +
                "<ProcessorConfig></ProcessorConfig></XMLUriTypeSettings></UriTypes>");
            string file = Path.Combine(folder, "RallenoConfiguration.json");
            // Backslashes in the URI-types path are doubled so a Windows path stays a valid JSON
            // string. Threads sets how many crawler threads are made.
            File.WriteAllText(file, "{ \"CrawlerSettings\": { \"CrawlerSourceHostname\": \"localhost\", \"DatabaseHost\": \"127.0.0.1\", " +
                $"\"DatabaseName\": \"{dataBase}\", \"DatabaseType\": \"MySQL\", \"DatabaseUser\": \"ralleno\", \"DatabasePassword\": \"ralleno\", " +
                $"\"Threads\": {threads}, \"MaxTasks\": 2, \"WaitTime\": 100 }}, \"UriTypesFile\": \"{Path.Combine(folder, "UriTypes.xml").Replace("\\", "\\\\")}\" }}");
            return new Configuration.Configuration(file);
        }

        private static void CrawlUntilDone(Crawler crawler, string dataBase, string table)
        {
            crawler.Start();
            Stopwatch watch = Stopwatch.StartNew();
            // A task is pending while Success is NULL. The loop ends when no task is pending or
            // after 30 seconds, and the crawler is stopped either way, so a slow run fails on the
            // assertions.
            while (TaskDatabase.Rows(dataBase, $"SELECT `Id` FROM `{table}` WHERE `Success` IS NULL").Count > 0 && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Thread.Sleep(100);
            }
            crawler.Stop();
        }

        [Fact]
        public void Crawl_ProcessesPendingTasksAndRecordsTheirState()
        {
            const string db = "ralleno_tests_crawl";
            TaskDatabase.Create(db, "LocalFile");
            string present = Path.GetTempFileName();
            File.WriteAllText(present, "hello");
            string missing = present + ".missing";
            // Inserts an existing file, a missing file, and the existing file again, so one URI
            // appears twice.
            foreach (string uri in new[] { new Uri(present).AbsoluteUri, new Uri(missing).AbsoluteUri, new Uri(present).AbsoluteUri })
            {
                TaskDatabase.Execute(db, "INSERT INTO `LocalFile` (`Uri`, `CreationDate`) VALUES (@p0, NOW())", uri);
            }

            Crawler crawler = CrawlerFor(db, "LocalFile", typeof(LocalFileProcessor), 2);
            Assert.Equal(2, crawler.Threads.Count);
            CrawlUntilDone(crawler, db, "LocalFile");

            var rows = TaskDatabase.Rows(db, "SELECT `Success`, `Error`, `ProcessDate` FROM `LocalFile` ORDER BY `Id`");
            // Both rows for the existing file succeed, so a repeated URI is processed once per
            // row. The missing file fails with its local path, not its file URI, in Error.
            Assert.Equal(new object[] { true, false, true }, rows.Select(row => row["Success"]).ToArray());
            Assert.Equal("File not found: " + missing, rows[1]["Error"]);
            Assert.All(rows, row => Assert.NotNull(row["ProcessDate"]));
            Assert.All(crawler.Threads, thread => Assert.Equal(CrawlerThread.StatusStopped, thread.ThreadStatus));
        }

        [Fact]
        public void Crawl_RecordsFailuresAndDeletesAsTheProcessorSays()
        {
            const string db = "ralleno_tests_rules";
            TaskDatabase.Create(db, "Rule");
            // Already processed tasks: DeleteAll removes every task of its Uri, DeleteJustThis only its own.
            TaskDatabase.Execute(db, "INSERT INTO `Rule` (`Uri`, `Success`, `ProcessDate`, `CreationDate`) VALUES ('delete-all:a', 1, NOW(), NOW()), ('delete-this:b', 1, NOW(), NOW())");
            // These pending tasks get Ids 3 to 7. The last two share their Uri with the already
            // processed rows 1 and 2.
            TaskDatabase.Execute(db, "INSERT INTO `Rule` (`Uri`, `CreationDate`) VALUES ('ok:1', NOW()), ('throw:boom', NOW()), ('fail:2', NOW()), ('delete-all:a', NOW()), ('delete-this:b', NOW())");

            CrawlUntilDone(CrawlerFor(db, "Rule", typeof(RuleProcessor), 1), db, "Rule");

            var rows = TaskDatabase.Rows(db, "SELECT `Uri`, `Success`, `Error` FROM `Rule` ORDER BY `Id`");
            // delete-all:a removed both of its rows, 1 and 6. delete-this:b removed only row 7 and
            // kept row 2. The ok, throw and fail rows stay.
            Assert.Equal(new[] { "delete-this:b", "ok:1", "throw:boom", "fail:2" }, rows.Select(row => (string)row["Uri"]).ToArray());
            Assert.Equal(new object[] { true, true, false, false }, rows.Select(row => row["Success"]).ToArray());
            // An exception from the processor is recorded as a failure with its message in Error.
            // A plain Failure result leaves Error NULL.
            Assert.Equal("boom", rows[2]["Error"]);
            Assert.Null(rows[3]["Error"]);
        }

        [Fact]
        public void Configuration_RefusesAProcessorClassTheAssemblyLacks()
        {
            // RuleUri derives from KUri, not from RallenoProccesor, yet it is named as the
            // processor class.
            Type missing = typeof(RuleUri);
            var exception = Assert.Throws<ArgumentException>(() => { Crawler crawler = CrawlerFor("ralleno_tests_none", "Rule", missing, 1); });
            Assert.Contains("is not a valid processor class", exception.Message);
        }
    }
}
