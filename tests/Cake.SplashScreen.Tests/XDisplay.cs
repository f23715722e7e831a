using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Cake.SplashScreen.Tests
{
    /// <summary>
    /// An X display for the WinForms splash under Mono: DISPLAY, or an Xvfb started for the tests when it is missing
    /// (it ends when the tests end). Settings go to a temporary local application data folder.
    /// </summary>
    public sealed class XDisplay : IDisposable
    {
        public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "splash-tests-" + Process.GetCurrentProcess().Id);
        private readonly Process xvfb;

        public XDisplay()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")) && File.Exists("/usr/bin/Xvfb"))
            {
                int number = 90;
                while (File.Exists("/tmp/.X" + number + "-lock"))
                    number++;
                xvfb = Process.Start(new ProcessStartInfo("/usr/bin/Xvfb", ":" + number + " -nolisten tcp -noreset") { UseShellExecute = false });
                Thread.Sleep(1000);
                Environment.SetEnvironmentVariable("DISPLAY", ":" + number);
            }
        }

        public void Dispose()
        {
            if (xvfb != null && !xvfb.HasExited)
            {
                // SIGTERM lets Xvfb remove its lock file.
                Process.Start(new ProcessStartInfo("kill", "-TERM " + xvfb.Id) { UseShellExecute = false }).WaitForExit();
                xvfb.WaitForExit(5000);
            }
            if (Directory.Exists(DataHome))
                Directory.Delete(DataHome, true);
        }
    }
}
