/*
 * Contract for a task record: id, target uri, local file, protocol, document id and dates. Success
 * and ProcessDate are nullable so a result that is not set yet can be represented.
 */
using Newtonsoft.Json;
using System;

namespace Ralleno.NET.Core.DataModel {
    public interface IRallenoTask {
        int Id { get; set; }

        string Uri { get; set; }

        string LocalFile { get; set; }

        bool? Success { get; set; }

        string Error { get; set; }

        DateTime? ProcessDate { get; set; }

        DateTime CreationDate { get; set; }

        string CommunicationProtocol { get; set; }

        long DocId { get; set; }

        long IsClustering { get; set; }
    }
}
