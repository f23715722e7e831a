/*
 * Runs the console crawler program under mono as a separate process, from the test assembly's
 * folder. Its database holds two LocalFile tasks, one for an existing file and one for a missing
 * file. The test waits until both tasks have a result, kills the process, and checks the results
 * and the captured standard output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Ralleno.NET.Tests;
using Xunit;

namespace Ralleno.NET.GUI.CommandPrompt.Tests
{
    public class CommandPromptCrawlerTests
    {
        [Fact]
        public void ConsoleCrawler_ProcessesTheTasksAndShowsItsThreads()
        {
            TaskDatabase.Create("ralleno_tests_console", typeof(CommandPromptCrawlerTests).Assembly, "file:///etc/hostname", "file:///tmp/ralleno-console-missing");
            string folder = Path.GetDirectoryName(typeof(CommandPromptCrawlerTests).Assembly.Location);

            ProcessStartInfo start = new ProcessStartInfo("mono", "Ralleno.NET.GUI.CommandPrompt.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process crawler = Process.Start(start))
            {
                StringBuilder output = new StringBuilder();
                // Output lines arrive on another thread, so the builder is locked on each append.
                crawler.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
                crawler.BeginOutputReadLine();
                Stopwatch watch = Stopwatch.StartNew();
                // The boxed COUNT(*) from Scalar is compared as text, so the check does not depend
                // on its numeric type.
                while (TaskDatabase.Scalar("ralleno_tests_console", "SELECT COUNT(*) FROM `LocalFile` WHERE `Success` IS NOT NULL").ToString() != "2" && watch.Elapsed < TimeSpan.FromSeconds(30))
                {
                    Thread.Sleep(200);
                }
                // One more second passes before the kill, so output written after the last result
                // can still be read.
                Thread.Sleep(1000);
                crawler.Kill();
                crawler.WaitForExit();

                Assert.Equal(true, TaskDatabase.Scalar("ralleno_tests_console", "SELECT `Success` FROM `LocalFile` WHERE `Uri` = 'file:///etc/hostname'"));
                Assert.Equal(false, TaskDatabase.Scalar("ralleno_tests_console", "SELECT `Success` FROM `LocalFile` WHERE `Uri` = 'file:///tmp/ralleno-console-missing'"));
                Assert.Contains("Contoso Systems Scalability Platform Crawler", output.ToString());
                // The output must contain a line with the task type, a tab, and the file URI.
                Assert.Contains("LocalFile\tfile:///etc/hostname", output.ToString());
            }
        }
    }
}
