using System.Collections.ObjectModel;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.v17
{
    public partial class ArtifactIndexingResultsUserControlWpf
    {
        /// <summary>
        /// The content tree of an indexed artifact (its relationships, occurrences, sub-artifacts and metaproperties under
        /// one node for it), as the retrieval tester takes it; empty without an artifact.
        /// </summary>
        public static ObservableCollection<RSHPKEComposite> LoadCompositesFromArtifact(Artifact artifact)
        {
            return RSHPKEComposite.LoadCompositesFromArtifact(artifact, true, false);
        }
    }
}
