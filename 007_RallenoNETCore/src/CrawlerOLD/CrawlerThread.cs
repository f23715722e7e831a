/*
 * Runs one background crawl loop per instance. Start creates the thread, RequestStop signals it
 * through a ManualResetEvent, and Join waits for it and clears it so that Start works again. The
 * loop takes pending tasks per processable URI type through its own task driver, passes each to
 * the type's processor and writes the result back. The public status properties report its
 * progress.
 */
using System;
using System.Linq;
using System.Threading;
using Ralleno.NET.Core.Drivers;

namespace Ralleno.NET.Core.CrawlerOLD
{
    /// <summary>
    /// One crawler thread: takes the pending tasks of each URI type that can be processed, gives
    /// each address to the type's processor and records the result, and waits when none is
    /// pending.
    /// </summary>
    public class CrawlerThread
    {
        public const string StatusStopped = "Stopped";
        public const string StatusSearching = "Searching";
        public const string StatusProcessing = "Processing";
        public const string StatusWaiting = "Waiting";
        public const string StatusError = "Error";

        private readonly Crawler crawler;
        /// <summary>
        /// Set by RequestStop and reset by Start; polled with WaitOne(0), and used as an
        /// interruptible sleep while waiting.
        /// </summary>
        private readonly ManualResetEvent stopRequested = new ManualResetEvent(false);
        /// <summary>
        /// Non-null from Start until Join; while it is set, Start does nothing, even after Run has
        /// ended.
        /// </summary>
        private Thread thread;

        public int Id { get; private set; }

        public Crawler Crawler { get { return crawler; } }

        public string ThreadStatus { get; private set; }

        /// <summary>
        /// Set by the processor while it works; empty otherwise.
        /// </summary>
        public string ProcessorStatus { get; set; }

        /// <summary>
        /// The URI type being worked on; the first type until the thread starts.
        /// </summary>
        public UriTypeSettings CurrentUriType { get; private set; }

        public string CurrentUri { get; private set; }

        /// <summary>
        /// The last error that stopped the thread.
        /// </summary>
        public Exception LastError { get; private set; }

        internal CrawlerThread(Crawler crawler, int id)
        {
            this.crawler = crawler;
            Id = id;
            ThreadStatus = StatusStopped;
            ProcessorStatus = string.Empty;
            CurrentUri = string.Empty;
            CurrentUriType = crawler.UriTypes.FirstOrDefault();
        }

        internal void Start()
        {
            if (thread != null)
            {
                return;
            }

            // Cleared so that a stop asked for an earlier run does not end this one at once.
            stopRequested.Reset();
            thread = new Thread(Run) { IsBackground = true, Name = "CrawlerThread " + Id };
            thread.Start();
        }

        internal void RequestStop()
        {
            stopRequested.Set();
        }

        internal void Join()
        {
            Thread running = thread;
            if (running != null)
            {
                // Blocks until Run returns, which without RequestStop happens only after an
                // exception.
                running.Join();
                thread = null;
            }
        }

        private void Run()
        {
            // Connected inside the try and disconnected in finally, so a failing Connect is
            // recorded as LastError.
            IRallenoTaskDriver taskDriver = crawler.CreateTaskDriver();

            try
            {
                taskDriver.Connect();

                while (!stopRequested.WaitOne(0))
                {
                    // Counts over all URI types in one pass; only a pass that found nothing leads
                    // to waiting.
                    int processed = 0;

                    foreach (UriTypeSettings uriType in crawler.UriTypes.Where(type => type.CanBeProcessed))
                    {
                        CurrentUriType = uriType;
                        ThreadStatus = StatusSearching;

                        foreach (KUri pending in taskDriver.GetTasksPendingToProcess(uriType.Name, crawler.CrawlerSettings.MaxTasks))
                        {
                            // Taken tasks are processed even when a stop is asked, so none is left half done.
                            KUri uri = uriType.GetNewKUri();
                            // The fresh KUri from the type carries the taken row and its table
                            // name, so SetTask writes the result back to that table.
                            uri.Task = pending.Task;
                            uri.TaskType = pending.TaskType;

                            Process(taskDriver, uriType, uri);
                            processed++;
                        }

                        // Stop is checked between URI types; the outer loop condition then ends
                        // the loop.
                        if (stopRequested.WaitOne(0))
                        {
                            break;
                        }
                    }

                    if (processed == 0)
                    {
                        ThreadStatus = StatusWaiting;
                        // Sleeps up to WaitTime, but wakes at once when RequestStop sets the
                        // event.
                        stopRequested.WaitOne(crawler.CrawlerSettings.WaitTime);
                    }
                }

                ThreadStatus = StatusStopped;
            }
            catch (Exception exception)
            {
                // Driver errors, such as a failing SetTask, end the thread; a processor's
                // exception does not, as Process catches it.
                LastError = exception;
                ThreadStatus = StatusError;
            }
            finally
            {
                taskDriver.Disconnect();
            }
        }

        private void Process(IRallenoTaskDriver taskDriver, UriTypeSettings uriType, KUri uri)
        {
            CurrentUri = uri.ToString();
            ThreadStatus = StatusProcessing;

            try
            {
                uri.Result = uriType.Processor.Process(uri, this);
            }
            catch (Exception exception)
            {
                // A processor failure only fails this address, with its message stored in the
                // task's Error.
                uri.Result = ProcessResult.Failure;
                uri.Task.Error = exception.Message;
            }

            taskDriver.SetTask(uri);

            ProcessorStatus = string.Empty;
            CurrentUri = string.Empty;
        }
    }
}
