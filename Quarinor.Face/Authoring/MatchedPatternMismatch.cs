namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// Where a text stops following the pattern it begins: the pattern and the first slot not filled.
    /// </summary>
    public partial class MatchedPatternMismatch
    {
        public int PatternCode { get; set; }

        public string PatternDescription { get; set; }

        public int SlotIndex { get; set; }
    }
}
