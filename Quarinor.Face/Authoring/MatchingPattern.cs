namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// A pattern that a text begins: how many of its slots are filled.
    /// </summary>
    public partial class MatchingPattern
    {
        public int PatternCode { get; set; }

        public string PatternDescription { get; set; }

        public int FilledSlots { get; set; }

        public int TotalSlots { get; set; }
    }
}
