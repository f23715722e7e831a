// A request to close a living chat.
namespace Llm.Contracts.Dtos.OperationRequests
{
    public class CloseChatRequest
    {
        public string ChatId { get; set; }
    }
}
