// Stand-in for Itenso RTF's IRtfHtmlStyleConverter: gives the HTML style of a text run.
namespace Itenso.Rtf.Converter.Html
{
    public interface IRtfHtmlStyleConverter
    {
        IRtfHtmlStyle TextToHtml(IRtfVisualText visualText);
    }
}
