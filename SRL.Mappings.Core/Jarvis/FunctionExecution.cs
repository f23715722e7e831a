namespace SRL.Mappings.Core.Jarvis
{
    /// <summary>
    /// A function the assistant ran in a conversation, with the data it produced.
    /// </summary>
    public class FunctionExecution
    {
        public string FunctionName { get; set; } = string.Empty;

        public string? Data { get; set; }
    }
}
