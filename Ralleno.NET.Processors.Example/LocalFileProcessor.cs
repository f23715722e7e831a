using System;
using System.IO;
using System.Threading;
using Ralleno.NET.Core.CrawlerOLD;

namespace Ralleno.NET.Processors.Example
{
    /// <summary>
    /// Reads a local file and shows its size as the processor status; a missing file is a failure.
    /// The config file holds the milliseconds to pause per file, so the status rows can be watched.
    /// </summary>
    public class LocalFileProcessor : RallenoProccesor
    {
        private readonly int pause;

        public LocalFileProcessor(string config)
        {
            pause = config != null ? int.Parse(File.ReadAllText(config).Trim()) : 0;
        }

        public override Type GetUriType()
        {
            return typeof(LocalFileUri);
        }

        public override ProcessResult Process(KUri uri, CrawlerThread thread)
        {
            LocalFileUri file = (LocalFileUri)uri;

            thread.ProcessorStatus = "Reading";
            Thread.Sleep(pause);

            if (!File.Exists(file.Path))
            {
                file.Task.Error = "File not found: " + file.Path;
                return ProcessResult.Failure;
            }

            thread.ProcessorStatus = "Read " + File.ReadAllBytes(file.Path).Length + " bytes";
            Thread.Sleep(pause);
            return ProcessResult.Success;
        }
    }
}
