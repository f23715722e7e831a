// Stand-in for Llm.Contracts.Dtos.OperationRequests.StartChatRequest (a request to start a chat in the engine).
namespace Llm.Contracts.Dtos.OperationRequests
{
    public class StartChatRequest
    {
        public ChatDto ChatDto { get; set; }
    }
}
