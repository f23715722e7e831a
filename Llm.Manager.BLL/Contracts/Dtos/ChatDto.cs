// A chat as it is started in the LLM service, with its history.
using Llm.Contracts.Dtos.ChatContext;

namespace Llm.Contracts.Dtos
{
    public class ChatDto
    {
        public string ChatId { get; set; }
        public string AssistantName { get; set; }
        public string SystemMessage { get; set; }
        public bool AvoidSKFunctions { get; set; }
        public List<ChatEntry> ChatHistory { get; set; } = new List<ChatEntry>();
    }
}
