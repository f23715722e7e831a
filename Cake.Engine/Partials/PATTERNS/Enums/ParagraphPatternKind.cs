namespace Cake.Engine.Enums
{
    /// <summary>
    /// Which paragraph a paragraph pattern matches; None for the patterns of sentences.
    /// </summary>
    public enum ParagraphPatternKind
    {
        None
    }
}
