namespace Cake.SpellChecker
{
    /// <summary>
    /// A word the spell checker offers for a misspelt one (SpellWord of the indexer).
    /// </summary>
    public class SpellInfo
    {
        public SpellInfo(string Word)
        {
            this.Word = Word;
        }

        public string Word { get; private set; }
    }
}
