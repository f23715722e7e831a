using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The inference rules' test: a text indexed with the data store's indexer (the NLP test), in a form of its own.
    /// </summary>
    public class IndexTestForm : KnowledgeManagerBaseForm
    {
        private readonly NLPTesting nlpTesting = new NLPTesting { Dock = DockStyle.Fill };

        public IndexTestForm()
        {
            Text = "Test";
            Width = 800;
            Height = 600;
            Controls.Add(nlpTesting);
        }

        /// <summary>
        /// The data store whose indexer runs the test; the flags say which annotation panels are asked for.
        /// </summary>
        public bool Init(DataStore dataStore, bool showAllAnnotationControls, bool showROFActionControls, bool showComponentsControls,
            bool showAssetAnnotationControls, bool showDomainConceptsAnnotationControls, bool showTopologicAnnotationControls,
            bool showInternalAnnotationControls, bool showLifeCicleAnnotationControls, bool showUnstructuredAnnotationControls,
            bool showSoftwareRequirementsAnnotationControls, bool showCakeAnnotationControls, bool debugOnly, bool showAdvancedNLPAnnotatorControls,
            bool showOnlyRelations)
        {
            bool result = base.Init(dataStore);
            nlpTesting.Init(dataStore, showAllAnnotationControls, showROFActionControls, showComponentsControls, showAssetAnnotationControls,
                showDomainConceptsAnnotationControls, showTopologicAnnotationControls, showInternalAnnotationControls, showLifeCicleAnnotationControls,
                showUnstructuredAnnotationControls, showSoftwareRequirementsAnnotationControls, showCakeAnnotationControls, debugOnly,
                showAdvancedNLPAnnotatorControls, showOnlyRelations);
            return result;
        }
    }
}
