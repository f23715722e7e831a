using System.ServiceModel;

namespace Ralleno.NET.Services.Core
{
    /// <summary>
    /// Contract of the client agent: starts and stops the crawler service of its machine and
    /// reports on it.
    /// </summary>
    [ServiceContract]
    public interface IRallenoService
    {
        /// <summary>
        /// Writes the crawler configuration beside the agent and starts the crawler service.
        /// </summary>
        [OperationContract]
        RallenoMachine StartClient(string configFile, bool gui);

        [OperationContract]
        RallenoMachine StopClient();

        [OperationContract]
        RallenoMachine StatusClient();

        /// <summary>
        /// The folder the agent is installed in.
        /// </summary>
        [OperationContract]
        string LocationClient();
    }
}
