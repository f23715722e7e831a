// Where a model is served from; stored as a number.
namespace Llm.Contracts.Enums
{
    public enum ModelSourceTypes
    {
        OpenAI,
        AzureOpenAI,
        Local
    }
}
