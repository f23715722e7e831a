// Stand-in for Itenso RTF's RtfHtmlConvertScope: a whole HTML document, or only the content of its body.
namespace Itenso.Rtf.Converter.Html
{
    public enum RtfHtmlConvertScope
    {
        All,
        Content
    }
}
