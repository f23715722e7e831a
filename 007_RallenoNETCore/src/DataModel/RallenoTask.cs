/*
 * Plain properties that the task driver fills by column name and writes back as parameters.
 */
using System;

namespace Ralleno.NET.Core.DataModel
{
    /// <summary>
    /// One row of a task table.
    /// </summary>
    public class RallenoTask : IRallenoTask
    {
        public int Id { get; set; }

        public string Uri { get; set; }

        public string LocalFile { get; set; }

        /// <summary>
        /// Null until SetTask records a result, even while ProcessDate already marks the task as
        /// taken.
        /// </summary>
        public bool? Success { get; set; }

        public string Error { get; set; }

        public DateTime? ProcessDate { get; set; }

        public DateTime CreationDate { get; set; }

        public string CommunicationProtocol { get; set; }

        public long DocId { get; set; }

        public long IsClustering { get; set; }
    }
}
