// A request to start a chat in the engine.
namespace Llm.Contracts.Dtos.OperationRequests
{
    public class StartChatRequest
    {
        public ChatDto ChatDto { get; set; }
    }
}
