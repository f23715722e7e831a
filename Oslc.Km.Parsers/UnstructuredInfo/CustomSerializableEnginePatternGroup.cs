namespace OSLC.Km.Parsers.UnstructuredInfo
{
    /// <summary>
    /// A pattern group or pattern of the engine as the unstructured-text metamodel stores it: its code, its text
    /// (descriptive only) and which of the two it is.
    /// </summary>
    public class CustomSerializableEnginePatternGroup
    {
        public enum PatternType
        {
            Pattern_Group = 1,
            Pattern = 2
        }

        public CustomSerializableEnginePatternGroup()
        {
        }

        public CustomSerializableEnginePatternGroup(int code, string text, PatternType type)
        {
            Code = code;
            Text = text;
            Type = (int)type;
        }

        public int Code { get; set; }

        public string Text { get; set; }

        public int Type { get; set; }
    }
}
