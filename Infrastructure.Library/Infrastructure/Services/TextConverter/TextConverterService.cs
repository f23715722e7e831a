using System.Net;
using System.Text.RegularExpressions;
using DevExpress.XtraRichEdit;
using Domain.Services.TextConverter;

namespace Infrastructure.Services.TextConverter;

/// <summary>
/// The plain text of a description: RTF read through the rich-text document, HTML with its tags dropped and its
/// entities decoded, plain text as it is.
/// </summary>
public class TextConverterService : ITextConverterService
{
    /// <summary>Every RTF text starts with this group and control word.</summary>
    private const string RtfStart = @"{\rtf";

    public string ConvertToPlainText(string? text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return text ?? string.Empty;
        if (text.TrimStart().StartsWith(RtfStart, StringComparison.Ordinal))
        {
            using var documentServer = new RichEditDocumentServer { RtfText = text };
            return documentServer.Text;
        }
        return Regex.IsMatch(text, @"<\s*/?\s*[a-zA-Z][^>]*>") ? HtmlToPlainText(text) : text;
    }

    /// <summary>
    /// Line and block ends (br, p, div, li) become new lines, other tags are dropped, entities decoded.
    /// </summary>
    public static string HtmlToPlainText(string html)
    {
        var text = Regex.Replace(html, @"<br\s*/?>|</p>|</div>|</li>", "\n", RegexOptions.IgnoreCase);
        text = Regex.Replace(text, "<[^>]*>", string.Empty);
        return WebUtility.HtmlDecode(text).Trim();
    }
}
