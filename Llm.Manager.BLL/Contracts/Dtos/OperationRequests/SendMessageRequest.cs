// A request to one user message of a chat.
namespace Llm.Contracts.Dtos.OperationRequests
{
    public class SendMessageRequest
    {
        public string ChatId { get; set; }
        public string UserMessage { get; set; }
        public bool AvoidSKFunctions { get; set; }
    }
}
