namespace Cake.Engine.Enums
{
    /// <summary>
    /// The classes of tokenization rules (<see cref="Abc.C"/>) the text-transformations screen tells apart.
    /// </summary>
    public enum ABCTypes
    {
        Undefined = 0,
        /// <summary>Numbers written in (English) words: B the word, A its value.</summary>
        British = 9,
        /// <summary>Symbols that separate words, listed by the regular expression.</summary>
        SeparatorSymbols = 14
    }
}
