using System;
using System.Windows.Forms;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;

namespace Cake.DomainReuser.Domain.Terminology.NormalizationConflictiveTerms
{
    /// <summary>
    /// The normalization-conflict list in a window of its own (the main window's terms-integrity button and the
    /// list's search in a new window open it).
    /// </summary>
    public class NormalizationConflictiveTermsForm : KnowledgeManagerBaseForm
    {
        private readonly NormalizationConflictiveTermsUserControl normalizationConflictiveTermsUserControl;

        /// <summary>
        /// Raised with this form as sender when its list asks for an integrity refresh.
        /// </summary>
        public EventHandler needRefreshIntegrity;

        public NormalizationConflictiveTermsForm()
        {
            normalizationConflictiveTermsUserControl = new NormalizationConflictiveTermsUserControl();
            normalizationConflictiveTermsUserControl.Dock = DockStyle.Fill;
            normalizationConflictiveTermsUserControl.needRefreshIntegrity += (sender, e) => needRefreshIntegrity?.Invoke(this, e);
            Controls.Add(normalizationConflictiveTermsUserControl);
            Text = Properties.Resources.CHECK_INTEGRITY;
            Width = 900;
            Height = 600;
        }

        public bool Init(DataStore dataStore, string term, Term_Tag termTag, bool? belongsToDomain, bool? isSynonym, FluentRibbonKnowledgeMANAGERMenu mainFormWfp)
        {
            return base.Init(dataStore) && normalizationConflictiveTermsUserControl.Init(dataStore, term, termTag, belongsToDomain, isSynonym, mainFormWfp);
        }

        /// <summary>
        /// Reloads the list from the engine's terms and the conflicts of its selection.
        /// </summary>
        public void RefreshContent()
        {
            normalizationConflictiveTermsUserControl.RefreshContent();
        }
    }
}
