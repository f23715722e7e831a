using Cake.Engine;
using Cake.Indexer;
using Quarinor.Face;
using System;
using System.Collections.ObjectModel;

namespace Quarinor.Bll
{
    public partial class RequirementsAuthoringRepository
    {
        /// <summary>
        /// Location of the custom spell-checker dictionary of the ontology, as last refreshed.
        /// </summary>
        public Uri OntologyDictionaryUri { get; private set; }

        public void RefreshCustomDictionary(CAKEEngine engine)
        {
            OntologyDictionaryUri = DataBaseManager.RefreshCustomOntologyDictionary(engine);
        }

        /// <summary>
        /// Reads the indexable patterns (the special sentences) again and drops the term groups made from an older state.
        /// </summary>
        public void RefreshSpecialSentences(Indexer indexer)
        {
            indexer.RefreshPatternsTreeWithAllIndexablePatterns();
            _terms = null;
            _termsIndexer = null;
        }

        /// <summary>
        /// Sets whether the quality of the current block is saved in the requirements tool.
        /// </summary>
        public bool UpdateSaveQualityInRms(bool saveQualityInRms)
        {
            if (BlockRow == null)
            {
                return false;
            }
            BlockRow.NullableSaveQualityInRMS = saveQualityInRms;
            return true;
        }

        /// <summary>
        /// Makes a work product the current one. The saved qualities of its block's requirements are read from the
        /// quality database where they are counted (the block statistics), so those given are not kept.
        /// </summary>
        public bool InitRequirement(CAKEEngine engine, IWorkproductInformation workproduct, ObservableCollection<IRequirementQuality> blockRequirementQualities)
        {
            return InitRequirement(engine, workproduct, null, false);
        }
    }
}
