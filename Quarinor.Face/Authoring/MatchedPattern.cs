namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A pattern that a text matches whole.
    /// </summary>
    public partial class MatchedPattern
    {
        public int PatternCode { get; set; }

        public string PatternDescription { get; set; }

        public string MatchedText { get; set; }

        public int PatternGroupCode { get; set; }
    }
}
