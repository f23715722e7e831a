using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Utilities;
using KnowledgeManager.PL.Terminology.TermEdition;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.GeneralDetail
{
    /// <summary>
    /// The detail ribbon's term tab: the term's classifier, note and
    /// historical note in the term editor's documentation control; the ribbon saves them with the name.
    /// </summary>
    public class GeneralDetailUserControl : UserControl, IThesaurusTermControl, IDisposable
    {
        public delegate void NavigateBreadCrumbInTree(List<KE> path, int termIndex);
        public delegate void UpdateRSHPInTree(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool buttonRelationships);
        public delegate void UpdateFormAfterEditEventHandler(KE editingKE, bool openEditForm, bool changeTermFromOtherTermInOntology, Term modifierTerm);

        public event NavigateBreadCrumbInTree NavigateBreadCrumb;
        public event UpdateRSHPInTree UpdateRSHP;
        public event UpdateFormAfterEditEventHandler UpdateFormAfterEdit;

        public readonly GeneralTermDocumentationControl termDocumentationControl1 = new GeneralTermDocumentationControl();

        private DataStore dataStore;
        private KE selectedKE;

        public GeneralDetailUserControl()
        {
            Content = termDocumentationControl1;
        }

        public string Classifier { get { return termDocumentationControl1.ClassificationCode; } }

        public string Note { get { return termDocumentationControl1.ScopeNote; } }

        public string HistoricalNote { get { return termDocumentationControl1.HistoryNote; } }

        public void Init(DataStore dataStore, KE selectedKE, bool readOnly)
        {
            this.dataStore = dataStore;
            ChangeTerm(selectedKE);
            if (readOnly) this.DisableAllComponents();
        }

        public void ChangeTerm(KE theKE)
        {
            selectedKE = theKE;
            termDocumentationControl1.Init(dataStore, theKE?.Term, false, 0);
        }

        public void ClearContents()
        {
            selectedKE = null;
            termDocumentationControl1.Init(dataStore, null, true, 0);
        }

        /// <summary>
        /// The fields are read when the ribbon saves; nothing is kept apart to check here.
        /// </summary>
        public void CheckModificationsInSelectedTerm()
        {
        }

        public void Dispose()
        {
            NavigateBreadCrumb = null;
            UpdateRSHP = null;
            UpdateFormAfterEdit = null;
        }
    }

    /// <summary>
    /// The term editor's documentation control in a group box the ribbon lays out.
    /// </summary>
    public class GeneralTermDocumentationControl : TermDocumentationControl
    {
        public GroupBox TermDocGroupBox { get; private set; }

        public GeneralTermDocumentationControl()
        {
            object fields = Content;
            Content = null;
            TermDocGroupBox = new GroupBox { Content = fields };
            Content = TermDocGroupBox;
        }
    }
}
