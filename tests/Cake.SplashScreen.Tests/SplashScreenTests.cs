/*
 * Exercises the splash screen and its saved configuration. One test shows a threaded splash, steps
 * it through three status messages, closes it, and then reads back the progress percentages and
 * millisecond increment stored by the close. The other tests write and read those values directly,
 * or check how the form displays its server and title. The constructor deletes the
 * XDisplay.DataHome folder so each test starts without saved data. Dispose forces the form shut so
 * none is left open for the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using Xunit;

namespace Cake.SplashScreen.Tests
{
    public class SplashScreenTests : IClassFixture<XDisplay>, IDisposable
    {
        public SplashScreenTests()
        {
            if (Directory.Exists(XDisplay.DataHome))
                Directory.Delete(XDisplay.DataHome, true);
        }

        public void Dispose()
        {
            SplashScreen.CloseFormNow();
        }

        [Fact]
        public void ShowStepAndCloseSavesStepTimings()
        {
            SplashScreen.ShowSplashScreen(null, new Size(700, 430), Color.Navy, Color.LightBlue, Color.Black, null,
                                          "Knowledge Manager", "SERVER", "KM_DB", new Version(18, 1), threadedMode: true);
            // Polls for up to 5 s (100 tries of 50 ms) until the form exists on its own thread, so
            // the timed steps start only once SplashForm is set.
            for (int i = 0; i < 100 && SplashScreen.SplashForm == null; i++)
                Thread.Sleep(50);
            foreach (string step in new[] { "Loading licence", "Loading engine", "Creating main form" })
            {
                SplashScreen.SetStatus(step);
                // Each step is held for 300 ms, which gives the saved timings measurable gaps
                // between steps.
                Thread.Sleep(300);
            }
            SplashScreen.CloseForm();
            // Gives the closing form half a second before the configuration is read back from
            // disk.
            Thread.Sleep(500);

            SplashScreenXmlConfigurationFile config = new SplashScreenXmlConfigurationFile();
            List<double> percents = config.GetProgressBarPercents();
            // Three steps plus the close give four entries: the first about 0, and the next two
            // rising but staying below 1.
            Assert.Equal(4, percents.Count);
            Assert.True(percents[0] < 0.01);
            Assert.True(percents[1] > 0.2 && percents[1] < percents[2] && percents[2] < 1);
            // 0.0015 is the default increment (see IncrementDefaultsAndDropsLeadingZero), so a
            // larger value shows the close stored a measured one.
            Assert.True(config.GetMillisecondIncrement() > 0.0015);
        }

        [Fact]
        public void PercentsRoundTripWithTrailingEntryAsOne()
        {
            SplashScreenXmlConfigurationFile config = new SplashScreenXmlConfigurationFile();
            Assert.True(config.SetProgressBarPercents(new List<double> { 0, 0.25, 0.123456 }));
            // Values are stored to four decimals, so 0.123456 comes back as 0.1235, and a final 1
            // is added on read.
            Assert.Equal(new List<double> { 0, 0.25, 0.1235, 1 }, config.GetProgressBarPercents());
        }

        [Fact]
        public void IncrementDefaultsAndDropsLeadingZero()
        {
            SplashScreenXmlConfigurationFile config = new SplashScreenXmlConfigurationFile();
            // With no file yet, the increment falls back to 0.0015 and the percents are null
            // rather than an empty list.
            Assert.Equal(0.0015, config.GetMillisecondIncrement());
            Assert.Null(config.GetProgressBarPercents());
            Assert.True(config.SetMillisecondIncrement(0.0125));
            // The increment is written with six decimals and no leading zero, so 0.0125 appears as
            // .012500.
            Assert.Contains("<Increment>.012500</Increment>", File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Example Vendor", "Cake.SplashScreen", "splashscreen.config")));
            Assert.Equal(0.0125, config.GetMillisecondIncrement());
        }

        [Fact]
        public void ServerPathIsShortenedAndDollarBecomesColon()
        {
            using (SplashScreen form = new SplashScreen())
            {
                // Only the first and last path segments are kept, with ... between them, and the $
                // in the last one becomes a colon: HOST\inst\a\b$1 shows as HOST\...\b:1.
                form.Server = @"HOST\inst\a\b$1";
                Assert.Equal(@"HOST\...\b:1", form.Server);
                // A title of only whitespace hides the title label.
                form.Title = " ";
                Assert.False(form.Controls.Find("titleLabel", false)[0].Visible);
            }
        }
    }
}
