// A request to connect the engine with a configuration.
namespace Llm.Contracts.Dtos.OperationRequests
{
    public class ConnectRequest
    {
        public string UserName { get; set; }
        public LlmConfigurationDto ConfigurationDto { get; set; }
    }
}
