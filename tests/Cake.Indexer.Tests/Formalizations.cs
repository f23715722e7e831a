using Cake.Engine;
using Cake.Indexer.PatternsTree;

namespace Cake.Indexer.Tests
{
    /// <summary>
    /// A user formalization, called by the indexer through reflection.
    /// </summary>
    public static class Formalizations
    {
        public static Artifact NameAfterPhrase(AuthoringInfo IndexInfo, Artifact ArtifactToUse, ref string Log)
        {
            ArtifactToUse.Name = IndexInfo.OriginalPhraseText;
            Log = "named";
            return ArtifactToUse;
        }
    }
}
