using System.Text.Json;
using System.Text.Json.Serialization;

namespace SRL.Mappings.Core.Jarvis
{
    /// <summary>
    /// One message of an assistant conversation: who wrote it, when, its text, and the function run it
    /// records (if any). A conversation is stored as the JSON list of its messages.
    /// </summary>
    public class MessageFormat
    {
        [JsonConstructor]
        public MessageFormat(string userName, DateTime date, string message)
        {
            UserName = userName;
            Date = date;
            Message = message;
        }

        public string UserName { get; set; }

        public DateTime Date { get; set; }

        public string Message { get; set; }

        public FunctionExecution? FunctionExecution { get; set; }

        public static List<MessageFormat> Deserialize(string conversation)
        {
            return JsonSerializer.Deserialize<List<MessageFormat>>(conversation) ?? new List<MessageFormat>();
        }

        public static string Serialize(List<MessageFormat> messages)
        {
            return JsonSerializer.Serialize(messages);
        }
    }
}
