// Stand-in for Llm.Contracts.Enums.ModelSourceTypes (where a model is served from; stored as a number).
namespace Llm.Contracts.Enums
{
    public enum ModelSourceTypes
    {
        OpenAI,
        AzureOpenAI,
        Local
    }
}
