/*
 * Shows summary figures for a thesaurus in labels: term, top-term and child counts, synonym and
 * relationship averages, and suggestion counts. Init runs the base initialisation and, only if it
 * succeeds, recomputes the statistics and copies each figure into its label. Refresh repeats that
 * same step.
 */
using Cake.DomainReuser.BLL;
using Cake.Engine;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using KnowledgeManager.PL.Base;


namespace Cake.DomainReuser.Subdomains.Thesaurus.Statistics
{
    /// <summary>
    /// Provide all stastics data from a thesaurus.
    /// Relationships, terms etc...
    /// </summary>
    #region Class Statistics
    public partial class Statistics : KnowledgeManagerBaseUserControl
    {

        #region Constructor
        public Statistics()

        {
            this.InitializeComponent();
        }
        #endregion

        #region Functions

        #region Publics


        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <returns></returns>
        public new bool Init(DataStore dataStore)
        {
            // Init hides the base Init with new, so a call made through the base type runs only
            // the base Init and never fills the labels.
            Engine.Artifact thesaurusArtifact = dataStore.Engine.get_DomainArtifact_SEM(true);
            return this.Init(dataStore, thesaurusArtifact);
        }


        #endregion

        #region Privates

        /// <summary>
        /// Initializes the panel.
        /// </summary>
        /// <param name="dataStore">The data store.</param>
        /// <param name="thesaurusArtifact">The thesaurus artifact.</param>
        private bool Init(DataStore dataStore, Engine.Artifact thesaurusArtifact)
        {
            bool result = false;

            // The labels are filled only when base.Init reports success. On false, they keep the
            // text the resources gave them.
            result = base.Init(dataStore);

            if (result)
            {
                this.RefreshStatistics();
            }

            return result;
        }

        private void RefreshStatistics()
        {
            // Cloning gives a writable copy, so the zero-decimal setting does not touch the shared
            // culture settings.
            NumberFormatInfo numberFormatInfo = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            // With zero decimal digits, N keeps group separators but drops decimals: under en-US,
            // 12345 shows as 12,345.
            numberFormatInfo.NumberDecimalDigits = 0;

            // Refresh runs on the statistics object before any figure is read, so every label
            // takes its value after that call.
            dataStore.Vocabulary.ThesaurusRepository.ThesaurusStatistics.Refresh(null, null);

            this.totalConceptosLabel.Text = dataStore.Vocabulary.ThesaurusRepository.ThesaurusStatistics.TotalNumberOfTerms.ToString("N", numberFormatInfo);
            this.numberTopTerms.Text = dataStore.Vocabulary.ThesaurusRepository.ThesaurusStatistics.TotalNumberOfTopTerms.ToString("N", numberFormatInfo);
            this.numberChildren.Text = dataStore.Vocabulary.ThesaurusRepository.ThesaurusStatistics.TotalNumberOfChildren.ToString("N", numberFormatInfo);

            // The averages use the culture's own decimal count, not the zero-digit copy, so
            // fractions stay visible: under en-US, 1.5 shows as 1.50.
            this.numberAverangeSynonymsForTerm.Text = dataStore.Vocabulary.ThesaurusRepository.ThesaurusStatistics.AverageOfSynonyms.ToString("N");
            this.numberAverangeRelationshipsForTerm.Text = dataStore.Vocabulary.ThesaurusRepository.ThesaurusStatistics.AverageOfRelationships.ToString("N");

            this.numberSuggestionsTerms.Text = dataStore.Vocabulary.ThesaurusRepository.ThesaurusStatistics.NumberSuggestionTerms.ToString("N", numberFormatInfo);
            this.numberSuggestionRelationships.Text = dataStore.Vocabulary.ThesaurusRepository.ThesaurusStatistics.NumberSuggestionRelationships.ToString("N", numberFormatInfo);

        }

        #endregion

        #endregion

        #region IKnowledgeManagerBasePanel Members

        /// <summary>
        /// The override re-reads the statistics and does not call base.Refresh.
        /// </summary>
        public override void Refresh()
        {
            this.RefreshStatistics();
        }


 
        #endregion
    }
    #endregion
}
