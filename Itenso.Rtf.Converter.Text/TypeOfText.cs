namespace Itenso.Rtf.Converter.Text {
    /// <summary>
    /// Language of a formatted text.
    /// </summary>
    public enum TypeOfText {
        /// <summary>Plain text, without any format.</summary>
        PLAIN,
        /// <summary>Rich Text Format.</summary>
        RTF,
        /// <summary>HTML.</summary>
        HTML
    }
}
