// 017's WPF indexing results, which the results window (ArtifactIndexingResultsWindowWpf) holds: Init with the data
// store and the indexed artifact.
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP.v17
{
    /// <summary>
    /// Interaction logic for ArtifactIndexingResultsUserControlWpf.xaml
    /// </summary>
    public partial class ArtifactIndexingResultsUserControlWpf : UserControl
    {
        public ArtifactIndexingResultsUserControlWpf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the artifact's relationships, occurrences and metaproperties; false (nothing shown) without an
        /// artifact or an engine.
        /// </summary>
        public bool Init(DataStore dataStore, Artifact artifact)
        {
            bool r = dataStore != null && dataStore.Engine != null && artifact != null;
            DataContext = r ? artifact : null;
            return r;
        }
    }
}
