using System;
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Indexer;
using Cake.Indexer.PatternsTree;

namespace Cake.DomainReuser.IndexingAndSearch.Indexing.TestNLP
{
    /// <summary>
    /// The main window's indexing test (formalization and repository tabs): a text indexed by the data store's indexer,
    /// one line per phrase found with the number of inference rules that match it.
    /// </summary>
    public class NLPTesting : IndexerTestUserControl
    {
        public NLPTesting()
            : base("testButton", "Test")
        {
        }

        /// <summary>
        /// The data store whose indexer runs the test; the flags say which annotation panels the caller asks for.
        /// </summary>
        public void Init(DataStore dataStore, bool showAllAnnotationControls, bool showROFActionControls, bool showComponentsControls,
            bool showAssetAnnotationControls, bool showDomainConceptsAnnotationControls, bool showTopologicAnnotationControls,
            bool showInternalAnnotationControls, bool showLifeCicleAnnotationControls, bool showUnstructuredAnnotationControls,
            bool showSoftwareRequirementsAnnotationControls, bool showCakeAnnotationControls, bool debugOnly, bool showAdvancedNLPAnnotatorControls,
            bool showOnlyRelations = false)
        {
            this.dataStore = dataStore;
        }

        protected override string Test(string text)
        {
            List<AuthoringInfo> results = dataStore.Indexer.IndexText(text, null);
            return string.Join(Environment.NewLine, results.Select(result =>
                result.InputPhraseText + "\t" + (result.ValidPatterns != null ? result.ValidPatterns.Count : 0)));
        }
    }
}
