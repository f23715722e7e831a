using System;

namespace Ralleno.NET.Core.CrawlerOLD
{
    /// <summary>
    /// Processor plug-in of a URI type. A plug-in class derives from it and has a public
    /// constructor taking the path of its config file (or null). One instance serves every
    /// crawler thread.
    /// </summary>
    public abstract class RallenoProccesor
    {
        /// <summary>
        /// The KUri subclass of this processor's addresses.
        /// </summary>
        public abstract Type GetUriType();

        /// <summary>
        /// Processes one address on the calling crawler thread; the processor may report its
        /// progress in thread.ProcessorStatus. An exception counts as a failure.
        /// </summary>
        public abstract ProcessResult Process(KUri uri, CrawlerThread thread);
    }
}
