// A request to run a configured function in a chat.
namespace Llm.Contracts.Dtos.OperationRequests
{
    public class ExecuteFunctionRequest
    {
        public string ChatId { get; set; }
        public string AdditionalInput { get; set; }
        public SesSKFunctionBase SesSKFunction { get; set; }
        public bool UseChatHistory { get; set; }
        public string UserId { get; set; }
    }
}
