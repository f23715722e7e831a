// A request to replace the configuration in use (contexts, plug-ins).
namespace Llm.Contracts.Dtos.OperationRequests
{
    public class RefreshLlmConfigurationRequest
    {
        public string UserName { get; set; }
        public LlmConfigurationDto ConfigurationDto { get; set; }
    }
}
