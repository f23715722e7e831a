using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.Engine.Enums;
using Cake.Utilities;
using KnowledgeManager.PL.Thesaurus.RelationshipsWPF;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Relationships
{
    /// <summary>
    /// The detail ribbon's relationships tab: the term's thesaurus
    /// relationships, added and removed in the term editor's relationship list.
    /// </summary>
    public class RelationshipsContainer : UserControl, IDisposable
    {
        public readonly RelationshipsTabControl RelationshipsControl = new RelationshipsTabControl();

        public RelationshipsContainer()
        {
            Content = RelationshipsControl;
        }

        public void ChangeTerm(KE theKE)
        {
            RelationshipsControl.ChangeTerm(theKE);
        }

        public void Dispose()
        {
            RelationshipsControl.Dispose();
        }
    }

    /// <summary>
    /// A term's relationships of every type; a change is told to the tree (UpdateRSHP).
    /// </summary>
    public class RelationshipsTabControl : UserControl, IDisposable
    {
        public delegate void UpdateRSHPInTree(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool buttonRelationships);
        public delegate void OpenFormTerm(KE openFormTerm);
        public delegate bool MergeTermEventHandler(KE sourceKE, KE destinationKE, out bool cancel);
        public delegate void SelectTerm(Term term);
        public delegate void RefreshPendingSuggestionsEventHandler(object sender, SuggestionType suggestionType);

        public event UpdateRSHPInTree UpdateRSHP;
        public event OpenFormTerm OpenForm;
        public event MergeTermEventHandler MergeTerm_WithPreview;
        public event SelectTerm TermSelected;
        public event RefreshPendingSuggestionsEventHandler OnRefreshPendingSuggestions;

        protected readonly RelationshipUserControl relationshipList = new RelationshipUserControl();
        protected DataStore dataStore;
        protected KE selectedKE;
        protected bool readOnly;

        public RelationshipsTabControl()
        {
            relationshipList.UpdateRSHP += (source, destination, semantic, action, relationships) => UpdateRSHP?.Invoke(source, destination, semantic, action, relationships);
            Content = relationshipList;
        }

        protected virtual SemanticItem RelationshipType { get { return null; } }

        public void Init(DataStore dataStore, KE selectedKE, bool readOnly)
        {
            this.dataStore = dataStore;
            this.readOnly = readOnly;
            ChangeTerm(selectedKE);
        }

        public void ChangeTerm(KE theKE)
        {
            selectedKE = theKE;
            UpdateUI();
        }

        /// <summary>
        /// Lists the selected term's relationships again; creating them is open unless read-only.
        /// </summary>
        public void UpdateUI()
        {
            if (dataStore == null) return;
            relationshipList.Init(dataStore, selectedKE?.Term, !readOnly, RelationshipType);
            if (!readOnly) relationshipList.EnableCreateRshpOption();
        }

        public void ClearContents()
        {
            selectedKE = null;
            UpdateUI();
        }

        public void Dispose()
        {
            UpdateRSHP = null;
            OpenForm = null;
            MergeTerm_WithPreview = null;
            TermSelected = null;
            OnRefreshPendingSuggestions = null;
        }
    }

    /// <summary>
    /// The detail ribbon's synonyms tab.
    /// </summary>
    public class SynonymsContainer : UserControl, IDisposable
    {
        public readonly SynonymsDataGrid SynonymControl = new SynonymsDataGrid();

        public SynonymsContainer()
        {
            Content = SynonymControl;
        }

        public void ChangeTerm(KE theKE)
        {
            SynonymControl.ChangeTerm(theKE);
        }

        public void Dispose()
        {
            SynonymControl.Dispose();
        }
    }

    /// <summary>
    /// A term's synonyms: its relationships of the engine's equivalence type, as the term editor lists them.
    /// </summary>
    public class SynonymsDataGrid : RelationshipsTabControl
    {
        public delegate void UpdateSynonymForOperationReplaceInTree(KE synonymKE);

        public event UpdateSynonymForOperationReplaceInTree UpdateSynonym;

        public SynonymsDataGrid()
        {
            UpdateRSHP += (source, destination, semantic, action, relationships) => UpdateSynonym?.Invoke(destination);
        }

        protected override SemanticItem RelationshipType { get { return dataStore.Engine.Semantics_EquivalenceType; } }
    }
}
