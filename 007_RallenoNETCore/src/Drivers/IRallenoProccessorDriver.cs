/*
 * Internal contract for building a RallenoTask from an untyped argument list.
 */
using Ralleno.NET.Core.CrawlerOLD;
using Ralleno.NET.Core.DataModel;

namespace Ralleno.NET.Core.Drivers
{
    internal interface IRallenoProccessorDriver
    {
        RallenoTask CreateTask(params object[] data);

    }
}
