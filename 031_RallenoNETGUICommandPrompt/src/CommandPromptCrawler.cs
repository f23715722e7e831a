/*
 * Shows a started crawler's workers on the console, one tab-separated row each with thread status,
 * processor status, URI type name and current URI. Init appends a fresh banner and table every 500
 * ms, so the output scrolls. InitInPlace prints the table once and records in a
 * ThreadRepresentation per row the cursor position where each field began. Every 500 ms after that
 * it moves the cursor back to those positions and overwrites the fields. If an exception breaks
 * out of that loop, the crawler is stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralleno.NET.Core.CrawlerOLD;
using System.Threading;

namespace Ralleno.NET.GUI.CommandPrompt
{
    /// <summary>
    /// Console view of a running crawler: Init reprints the whole worker table every half second,
    /// while InitInPlace draws it once and then overwrites each row in place.
    /// </summary>
    public class CommandPromptCrawler
    {
        /// <summary>
        /// Set by either Init method just before Start; the display loops read Threads from it on
        /// every pass.
        /// </summary>
        Crawler crawler;
        public void Init(Crawler crawler)
        {
            Console.WriteLine("Crawler launched.");
            this.crawler = crawler;
            this.crawler.Start();
            // Has no exit, so Init returns only if an exception is thrown; each pass prints a new
            // block below the last.
            while (true)
            {
                Thread.Sleep(500);
                Console.WriteLine("################################################");
                Console.WriteLine("Contoso Systems Scalability Platform Crawler");
                Console.WriteLine("################################################");
                // Count is read again on every pass, so the table follows the current size of
                // Threads.
                for (int i = 0; i < this.crawler.Threads.Count; i++)
                {
                    Console.Write(this.crawler.Threads[i].ThreadStatus);
                    Console.Write("\t");
                    Console.Write(this.crawler.Threads[i].ProcessorStatus);
                    Console.Write("\t");
                    Console.Write(this.crawler.Threads[i].CurrentUriType.Name);
                    Console.Write("\t");
                    Console.Write(this.crawler.Threads[i].CurrentUri);
                    Console.WriteLine("");
                }
                Console.WriteLine("################################################");
                Console.WriteLine("################################################");
                Console.WriteLine("");
            }
        }

        public void InitInPlace(Crawler crawler)
        {
            List<ThreadRepresentation> threadRepresentations = new List<ThreadRepresentation>();
            // A new instance is created after each Add, so every row keeps its own coordinates.
            var threadRepresentation = new ThreadRepresentation();
            this.crawler = crawler;
            this.crawler.Start();
            Console.WriteLine("################################################");
            Console.WriteLine("Contoso Systems Scalability Platform Crawler");
            Console.WriteLine("################################################");
            for (int i = 0; i < this.crawler.Threads.Count; i++)
            {
                threadRepresentation.Id = i;

                // Each position is taken just before its field is written, so it marks the column
                // and row where that field starts.
                threadRepresentation.ThreadStatus_X = Console.CursorLeft;
                threadRepresentation.ThreadStatus_Y = Console.CursorTop;
                Console.Write(this.crawler.Threads[i].ThreadStatus);
                Console.Write("\t");

                threadRepresentation.ProcessorStatus_X = Console.CursorLeft;
                threadRepresentation.ProcessorStatus_Y = Console.CursorTop;
                Console.Write(this.crawler.Threads[i].ProcessorStatus);
                Console.Write("\t");

                threadRepresentation.CurrentUriType_X = Console.CursorLeft;
                threadRepresentation.CurrentUriType_Y = Console.CursorTop;
                Console.Write(this.crawler.Threads[i].CurrentUriType.Name);
                Console.Write("\t");

                threadRepresentation.CurrentUri_X = Console.CursorLeft;
                threadRepresentation.CurrentUri_Y= Console.CursorTop;
                Console.Write(this.crawler.Threads[i].CurrentUri);
                Console.WriteLine("");

                threadRepresentations.Add(threadRepresentation);
                threadRepresentation=new ThreadRepresentation();
            }

            try
            {
                while (true)
                {
                    // Rows are looked up by index in threadRepresentations, so this loop needs
                    // Threads.Count to be no larger than when the first table was drawn.
                    Thread.Sleep(500);
                    for (int i = 0; i < this.crawler.Threads.Count; i++)
                    {
                        Console.SetCursorPosition(threadRepresentations[i].ThreadStatus_X, threadRepresentations[i].ThreadStatus_Y);
                        // The first column shows ProcessorStatus when it is non-empty and
                        // otherwise falls back to ThreadStatus, so only one status appears per row
                        // after the first draw.
                        if(this.crawler.Threads[i].ProcessorStatus!=String.Empty)
                        {
                            Console.Write(this.crawler.Threads[i].ProcessorStatus);
                        }else
                        {
                            Console.Write(this.crawler.Threads[i].ThreadStatus);
                        }
                        Console.Write("\t");
                        Console.Write("\t");

                        Console.SetCursorPosition(threadRepresentations[i].CurrentUriType_X, threadRepresentations[i].CurrentUriType_Y);
                        Console.Write(this.crawler.Threads[i].CurrentUriType.Name);
                        Console.Write("\t");

                        // The URI column is the largest CurrentUri_X over all rows, so every URI
                        // starts in the same column. For example, if rows were first drawn with
                        // URIs at 24 and 32, both are redrawn from 32.
                        Console.SetCursorPosition(threadRepresentations.Select(pointer => pointer.CurrentUri_X).Max(), threadRepresentations[i].CurrentUri_Y);
                        Console.Write(this.crawler.Threads[i].CurrentUri);
                        Console.WriteLine("");
                    }
                    Console.WriteLine("################################################");
                    Console.WriteLine("################################################");
                    Console.WriteLine("");
                }
            }
            catch
            {
                // Any exception from the drawing loop lands here and stops the crawler. One case
                // is SetCursorPosition receiving a position outside the buffer, which throws
                // ArgumentOutOfRangeException.
                this.crawler.Stop();
            }
            finally
            {
                // The finally block also runs after the catch, so Stop is called on every way out
                // of the try.
                this.crawler.Stop();
            }
        }
    }
}
