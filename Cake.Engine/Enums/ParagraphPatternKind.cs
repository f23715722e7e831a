namespace Cake.Engine.Enums
{
    /// <summary>
    /// Which paragraph a paragraph pattern matches; None for the patterns of sentences.
    /// </summary>
    public enum ParagraphPatternKind
    {
        None,

        /// <summary>
        /// Any paragraph: a complex pattern, matched over a paragraph's sentences.
        /// </summary>
        AnyParagraph
    }
}
