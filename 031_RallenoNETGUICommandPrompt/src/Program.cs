/*
 * Starts the console crawler and installs a handler for console close and Ctrl events that stops
 * the crawler before exiting. It builds the crawler from RallenoConfiguration.json and passes it
 * to InitInPlace. If building fails, the error is logged and printed and Main ends without
 * crawling.
 */
using System;
using Ralleno.NET.Core.CrawlerOLD;
using Ralleno.NET.Core.Configuration;
using Cake.Engine;

namespace Ralleno.NET.GUI.CommandPrompt
{
    class Program
    {
        /// <summary>
        /// Static so Handler can reach it; it stays null until configuration succeeds.
        /// </summary>
        private static Crawler crawler;

        [System.Runtime.InteropServices.DllImport("Kernel32")]
        private static extern bool SetConsoleCtrlHandler(EventHandler handler, bool add);

        private delegate bool EventHandler(CtrlType sig);
        /// <summary>
        /// Held in a static field so the delegate given to native code stays referenced while the
        /// process runs.
        /// </summary>
        static EventHandler _handler;

        enum CtrlType
        {
            CTRL_C_EVENT = 0,
            CTRL_BREAK_EVENT = 1,
            CTRL_CLOSE_EVENT = 2,
            CTRL_LOGOFF_EVENT = 5,
            CTRL_SHUTDOWN_EVENT = 6
        }

        private static bool Handler(CtrlType sig)
        {
            if (crawler != null)
            {
                crawler.Stop();
            }

            // Exit ends the process at once, so the return below is never reached.
            Environment.Exit(0);
            return true;
        }

        static void Main(string[] args)
        {
            _handler += new EventHandler(Handler);
            try { SetConsoleCtrlHandler(_handler, true); }
            // No Kernel32 (Mono on Linux): Ctrl+C comes through the console's own event.
            catch (DllNotFoundException) { Console.CancelKeyPress += (sender, e) => Handler(CtrlType.CTRL_C_EVENT); }

            try
            {
                crawler = new Configuration("RallenoConfiguration.json");
            }
            catch(Exception exception)
            {
                GenericLog.GetInstance().WriteException(exception);
                Console.WriteLine("Error: {0}",exception.Message);
            }

            if (crawler != null)
            {
                new CommandPromptCrawler().InitInPlace(crawler);
            }
        }
    }
}
