namespace OSLC.Km.Parsers.UnstructuredInfo
{
    /// <summary>
    /// The choices of the unstructured-text parsing: the text unit read, which formatted parts are kept,
    /// how the parts are extracted and how a pattern matches.
    /// </summary>
    public class TextualParsingEnums
    {
        public enum Level
        {
            Paragraph
        }

        public enum FilterType
        {
            NoPatterns,
            Bold
        }

        public enum ExtractionMethod
        {
            Textual,
            CustomConfiguration
        }

        public enum MatchType
        {
            Contains
        }
    }
}
