namespace Quarinor.Face.Authoring
{
    /// <summary>
    /// An element that may come next in a text: a word or the kind of slot it fills.
    /// </summary>
    public partial class PossibleElement
    {
        public string Text { get; set; }

        public string SlotDescription { get; set; }

        public int PatternCode { get; set; }
    }
}
