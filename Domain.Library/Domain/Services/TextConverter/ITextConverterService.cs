/*
 * Declares the contract that turns possibly null text into plain text.
 */
namespace Domain.Services.TextConverter;

public interface ITextConverterService
{
    string ConvertToPlainText(string? text);
}
