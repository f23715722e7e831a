/*
 * Exercises RallenoTaskDriver on a database with Web and Files task tables. The tests cover taking
 * pending tasks, adding unique and internal tasks, finding tasks by protocol and local file, and
 * refusing task types that are not table names. The constructor recreates the database, and xUnit
 * builds a new instance per test, so every test starts with empty tables.
 */
using System.Collections.Generic;
using System.Linq;
using Ralleno.NET.Core.CrawlerOLD;
using Ralleno.NET.Core.DataModel;
using Ralleno.NET.Core.Drivers;
using Xunit;

namespace Ralleno.NET.Core.Tests
{
    public class RallenoTaskDriverTests
    {
        private const string Db = "ralleno_tests_driver";

        public RallenoTaskDriverTests()
        {
            TaskDatabase.Create(Db, "Web", "Files");
        }

        /// <summary>
        /// Each call returns a driver with its own connection set, already connected. The tests
        /// disconnect it when they are done.
        /// </summary>
        private static RallenoTaskDriver Driver()
        {
            RallenoTaskDriver driver = new RallenoTaskDriver(TaskDatabase.Connections(Db), new[] { "Web", "Files" });
            driver.Connect();
            return driver;
        }

        [Fact]
        public void PendingTasks_AreTakenOnlyOnce()
        {
            RallenoTaskDriver first = Driver(), second = Driver();
            Assert.True(first.SetTasksBulk("Web", new List<RallenoTask> { new RallenoTask { Uri = "http://a" }, new RallenoTask { Uri = "http://b" }, new RallenoTask { Uri = "http://c" } }));

            List<KUri> taken = first.GetTasksPendingToProcess("Web", 2);
            List<KUri> rest = second.GetTasksPendingToProcess("Web", 2);

            Assert.Equal(new[] { "http://a", "http://b" }, taken.Select(uri => uri.ToString()));
            Assert.Equal(new[] { "http://c" }, rest.Select(uri => uri.ToString()));
            Assert.Empty(first.GetTasksPendingToProcess("Web", 2));
            first.Disconnect();
            second.Disconnect();
        }

        [Fact]
        public void UniqueTasks_AndExistingTasksAreFound()
        {
            RallenoTaskDriver driver = Driver();
            Assert.True(driver.SetUniqueTask("Files", new RallenoTask { Uri = "smb://x/1", LocalFile = "/x/1", CommunicationProtocol = "smb" }));
            // SetUniqueTask refuses a second task with the same Uri. SetInternalTask stores 42 as
            // DocId, while the first task keeps the column default 0.
            Assert.False(driver.SetUniqueTask("Files", new RallenoTask { Uri = "smb://x/1" }));
            Assert.True(driver.SetInternalTask("Files", new RallenoTask { Uri = "smb://x/2" }, 42));

            Assert.True(driver.ExistsTask("smb", "/x/1"));
            Assert.False(driver.ExistsTask("ftp", "/x/1"));
            Assert.Equal(new long[] { 0, 42 }, driver.SetQuery<RallenoTask>("SELECT `DocId` FROM `Files` ORDER BY `Id`").Select(task => task.DocId));
            driver.Disconnect();
        }

        [Fact]
        public void TaskTypes_ThatAreNoTableNameAreRefused()
        {
            RallenoTaskDriver driver = Driver();
            Assert.Throws<System.ArgumentException>(() => driver.GetTasksPendingToProcess("Web`; DROP TABLE `Files", 1));
            driver.Disconnect();
        }
    }
}
