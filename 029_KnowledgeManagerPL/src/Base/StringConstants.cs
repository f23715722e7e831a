using System.Collections.Generic;
using System.Windows.Forms;
using Cake.Engine;
using System.Resources;
using Cake.DomainReuser.BLL;
using Cake.Utilities;
using Cake.SpecialSentenceManager.UI;


namespace KnowledgeManager.PL.Base
{
    /// <summary>
    /// This static calls contains a list of variables that will be shared between the referenced layers
    /// and must be treated like a global variables which may be read/write by every module.
    /// </summary>
    public static class StringConstants
    {
        /// <summary>
        /// All six occurrence caches stay null until something assigns them. Readers must handle
        /// null as well as empty.
        /// </summary>
        private static Dictionary<Term, string> totalOcurrencesThesaurus = null;
        public static Dictionary<Term, string> TotalOccurrencesThesaurus
        {
            get { return totalOcurrencesThesaurus; }
            set { totalOcurrencesThesaurus = value; }
        }

        private static Dictionary<Term, string> termOccurrencesThesaurus = null;
        public static Dictionary<Term, string> TermOccurrencesThesaurus
        {
            get { return termOccurrencesThesaurus; }
            set { termOccurrencesThesaurus = value; }
        }

        private static Dictionary<Term, string> childOccurrencesThesaurus = null;
        public static Dictionary<Term, string> ChildOccurrencesThesaurus
        {
            get { return childOccurrencesThesaurus; }
            set { childOccurrencesThesaurus = value; }
        }

        /// <summary>
        /// Cluster caches hold counts as int, keyed by SemanticItem. The thesaurus caches above
        /// hold string values keyed by Term.
        /// </summary>
        private static Dictionary<SemanticItem, int> totalOcurrencesCluster = null;
        public static Dictionary<SemanticItem, int> TotalOccurrencesCluster
        {
            get { return totalOcurrencesCluster; }
            set { totalOcurrencesCluster = value; }
        }

        private static Dictionary<SemanticItem, int> termOccurrencesCluster = null;
        public static Dictionary<SemanticItem, int> TermOccurrencesCluster
        {
            get { return termOccurrencesCluster; }
            set { termOccurrencesCluster = value; }
        }

        private static Dictionary<SemanticItem, int> childOccurrencesCluster = null;
        public static Dictionary<SemanticItem, int> ChildOccurrencesCluster
        {
            get { return childOccurrencesCluster; }
            set { childOccurrencesCluster = value; }
        }

        /// <summary>
        /// Empties the thesaurus caches in place instead of replacing them, so any code holding the
        /// same dictionary instance sees it empty too. A cache that is still null is skipped.
        /// </summary>
        public static void ClearDictionaryThesaurus()
        {
            if (totalOcurrencesThesaurus != null) totalOcurrencesThesaurus.Clear();
            if (termOccurrencesThesaurus != null) termOccurrencesThesaurus.Clear();
            if (childOccurrencesThesaurus != null) childOccurrencesThesaurus.Clear();
        }

        /// <summary>
        /// Same in-place clearing for the cluster caches; a null cache is skipped.
        /// </summary>
        public static void ClearDictionaryCluster()
        {
            if (totalOcurrencesCluster != null) totalOcurrencesCluster.Clear();
            if (termOccurrencesCluster != null) termOccurrencesCluster.Clear();
            if (childOccurrencesCluster != null) childOccurrencesCluster.Clear();
        }

        private static Cake.SpecialSentenceManager.UI.SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable specialSentencesTypes;
        public static Cake.SpecialSentenceManager.UI.SpecialSentencesGUIDataSet.SpecialSentenceTypeDataTable SpecialSentencesTypes
        {
            get { return specialSentencesTypes; }
            set { specialSentencesTypes = value; }
        }
        /// <summary>
        /// Clears the rows but keeps the table instance; does nothing while it is null.
        /// </summary>
        public static void ClearSpecialSentencesDataTable()
        {
            if (specialSentencesTypes != null) specialSentencesTypes.Clear();
        }

        /// <summary>
        /// Used when the GUI dictates to the CAKE Engine what Indexer Configuration to use in the engine
        /// </summary>
        private static int indexerConfigurationActive = 0;
        /// <summary>
        /// Defaults to 0 until the GUI assigns a configuration. It is global and unsynchronized, so
        /// the last writer wins.
        /// </summary>
        public static int IndexerConfigurationActive
        {
            get { return indexerConfigurationActive; }
            set { indexerConfigurationActive = value; }
        }

        /// <summary>
        /// Used when the GUI dictates to the CAKE Engine what Retrieval Configuration to use in the engine
        /// </summary>
        private static int retrievalConfigurationActive = 0;
        public static int RetrievalConfigurationActive
        {
            get { return retrievalConfigurationActive; }
            set { retrievalConfigurationActive = value; }
        }

        /// <summary>
        ///  Pattern Selected to be sent to the Special Sentence Preview
        /// </summary>
        public static Pattern_Group SelectedPatternGroup;
    }
}
