// One message of a chat history.
namespace Llm.Contracts.Dtos.ChatContext
{
    public class ChatEntry
    {
        public string Role { get; set; }
        public string Message { get; set; }
    }
}
