using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.Indexer
{
    public partial class IndexerConfiguration
    {
        /// <summary>
        /// After a copy, the indexing configurations copied into the engine name their classifiable word types and
        /// the word type that connects nouns by the engine's codes (the source's codes replaced as the
        /// correspondence gives them).
        /// </summary>
        public static bool RebuildReferencesAfterCopy(CAKEEngine Engine, Dictionary<int, int> TermTagsCorrespondence, List<AI> CopiedConfigurations)
        {
            foreach (AI ai in CopiedConfigurations.Where(a => a.Type == ConfigurationType.Indexer))
            {
                int code;
                IndexerConfiguration configuration = Load(Engine, ai.InternalCode, out code);
                int copied;
                List<int> tags = configuration.ClassifiableTags.Select(t => TermTagsCorrespondence.TryGetValue(t, out copied) ? copied : t).ToList();
                configuration.ClassifiableTags.Clear();
                configuration.ClassifiableTags.UnionWith(tags);
                if (TermTagsCorrespondence.TryGetValue(configuration.Term_Tag_ToConnectNouns, out copied))
                {
                    configuration.Term_Tag_ToConnectNouns = copied;
                }
                configuration.Save();
            }
            return true;
        }
    }
}
