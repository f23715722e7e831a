using Domain.Services.TextConverter;

namespace Infrastructure.Services.TextConverter;

public class TextConverterService : ITextConverterService
{
    public string ConvertToPlainText(string? text) => text ?? string.Empty;
}
