// A chat session with an LLM.
namespace SRL.Mappings.Core.Ute.Llm
{
    public class LlmChat
    {
        /// <summary>
        /// All four values can be set only here, since the properties below have getters alone;
        /// owner may be null.
        /// </summary>
        public LlmChat(string name, string description, object? owner, bool isPersistent)
        {
            Name = name;
            Description = description;
            Owner = owner;
            IsPersistent = isPersistent;
        }

        public string Name { get; }

        public string Description { get; }

        public object? Owner { get; }

        public bool IsPersistent { get; }
    }
}
