// The language the assistant answers in.
namespace Llm.Contracts.Dtos.Context
{
    public class LanguageContextDto : IContextDto
    {
        public string LanguageCode { get; set; }
        public string Language { get; set; }
    }
}
