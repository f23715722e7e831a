namespace Cake.Indexer.PatternsTree
{
    /// <summary>
    /// The tokenization rule that produced a token.
    /// </summary>
    public class TokenizeInfoForInputInfo
    {
        public Cake.Engine.Abc Rule { get; set; }

        public void Dispose()
        {
            Rule = null;
        }
    }
}
