/*
 * Extends the database driver contract with task operations: storing one task, a list of tasks or
 * a bulk batch, storing unique or internal tasks, checking whether a task exists, and fetching
 * pending work as KUri items.
 */
using System.Collections.Generic;
using Ralleno.NET.Core.CrawlerOLD;
using Ralleno.NET.Core.DataModel;

namespace Ralleno.NET.Core.Drivers {
    public interface IRallenoTaskDriver : IRallenoDatabaseDriver {
        bool SetTask(string taskType, RallenoTask task);
        bool SetTask(KUri uri);
        bool SetTasks(string taskType, List<RallenoTask> task);
        bool SetTasksBulk(string taskType, List<RallenoTask> tasks);
        bool SetUniqueTask(string taskType, RallenoTask task);
        bool ExistsTask(string communicationProtocol, string localFile);
        bool SetInternalTask(string taskType, RallenoTask task, long docId);
        List<KUri> GetTasksPendingToProcess(string tableName, int maxTasks);
    }
}
