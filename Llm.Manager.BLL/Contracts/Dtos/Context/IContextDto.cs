// One piece of context given to the LLM with a chat.
namespace Llm.Contracts.Dtos.Context
{
    public interface IContextDto
    {
    }
}
