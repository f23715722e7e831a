// Stand-in for Itenso RTF's RtfHtmlConvertSettings.
namespace Itenso.Rtf.Converter.Html
{
    public class RtfHtmlConvertSettings
    {
        public RtfHtmlConvertSettings()
        {
            ConvertScope = RtfHtmlConvertScope.All;
            StyleConverter = new RtfHtmlStyleConverter();
            SpecialCharsRepresentation = new RtfHtmlSpecialCharCollection();
        }

        public RtfHtmlConvertScope ConvertScope { get; set; }

        public IRtfHtmlStyleConverter StyleConverter { get; set; }

        /// <summary>HTML written for a special character; a kind not listed is written as the character itself.</summary>
        public RtfHtmlSpecialCharCollection SpecialCharsRepresentation { get; set; }
    }
}
