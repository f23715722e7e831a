#region Using Directives

#endregion

namespace Cake.Indexer.PhraseCreator
{
    /// <summary>
    /// FR: Type énuméré pour l'état du générateur de mots.
    /// </summary>
    public enum PhraseGeneratorState
    {
        /// <summary>
        /// Zero makes this the default state before any generation starts.
        /// </summary>
        NoPhrase = 0,
        GeneratingPhrase = 1,
        ValidPhrase = 2
    }
}
