using System;
using System.Collections.Generic;
using System.Linq;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using Cake.ThesaurusLibrary;

namespace KnowledgeManager.PL.Thesaurus.RelationshipsWPF
{
    /// <summary>
    /// What the relationship panel of the term editor holds: the thesaurus relationships of one term (of one type,
    /// or of every type), the terms and types a new relationship may take, and the adding and removing of them
    /// through the thesaurus.
    /// </summary>
    public class RelationshipUserControlViewModel
    {
        public delegate void UpdateRSHPEventHandler(KE sourceKE, KE destinationKE, SemanticItem selectedSemantic, ActionForRelationships actionRelationship, bool relationships);

        /// <summary>
        /// Raised after a relationship of the term was added or removed.
        /// </summary>
        public event UpdateRSHPEventHandler UpdateRSHP;

        private DataStore dataStore;

        public Term Term { get; private set; }

        /// <summary>
        /// The one type listed and created (the synonyms' equivalence); null for every relationship type.
        /// </summary>
        public SemanticItem RelationshipType { get; private set; }

        /// <summary>
        /// Whether the relationships listed may be removed.
        /// </summary>
        public bool AllowEdit { get; private set; }

        /// <summary>
        /// Whether new relationships may be created (only for a term that exists).
        /// </summary>
        public bool CanCreate { get; private set; }

        /// <summary>
        /// The term's relationships: one row for each other member.
        /// </summary>
        public RshpDataSet.RSHPDataTable Relationships { get; private set; }

        /// <summary>
        /// Why the last add or remove was refused; null when it was done.
        /// </summary>
        public string ErrorMessage { get; private set; }

        public void Init(DataStore dataStore, Term term, bool allowEdit, SemanticItem relationshipType)
        {
            this.dataStore = dataStore;
            Term = term;
            AllowEdit = allowEdit;
            RelationshipType = relationshipType;
            CanCreate = false;
            Refresh();
        }

        public void EnableCreate()
        {
            CanCreate = Term != null;
        }

        public void Refresh()
        {
            Relationships = dataStore != null
                ? dataStore.Rshps.GetRSHPsForRelationshipsView(Term, dataStore.Vocabulary.ThesaurusRepository.Artifact, RelationshipType)
                : new RshpDataSet.RSHPDataTable();
        }

        /// <summary>
        /// The terms the term may be related to: the thesaurus' terms but itself.
        /// </summary>
        public List<Term> CandidateTerms()
        {
            return dataStore.Vocabulary.ThesaurusRepository.AllTerms().Values.Where(t => t != Term).ToList();
        }

        /// <summary>
        /// The types a new relationship may take: the panel's own type, or the engine's relationship types.
        /// </summary>
        public List<SemanticItem> RelationshipTypes()
        {
            if (RelationshipType != null)
            {
                return new List<SemanticItem> { RelationshipType };
            }
            return dataStore.Engine.Semantics.Values.Where(item => item.Type == SemanticType.RelationshipType).OrderBy(item => item.Name).ToList();
        }

        /// <summary>
        /// Relates the term (side 1) to the other term (side 2) with the type (the panel's own type when it has
        /// one). Refused, with ErrorMessage, when creating is not enabled, a term or the type is missing, the
        /// relationship exists already, or the thesaurus refuses it (a cycle, a synonym already in the thesaurus).
        /// </summary>
        public RSHP Add(Term other, SemanticItem kind)
        {
            ErrorMessage = null;
            kind = RelationshipType ?? kind;
            if (!CanCreate || other == null)
            {
                ErrorMessage = Properties.Resources.CANNOT_INSERT_RELATIONSHIP;
                return null;
            }
            if (kind == null)
            {
                ErrorMessage = Properties.Resources.CANNOT_SELECT_RELATIONSHIP_TYPE;
                return null;
            }
            RSHP rshp;
            try
            {
                rshp = dataStore.Vocabulary.ThesaurusRepository.RSHP_Add(kind, null, 0, Term, other, false, null, null);
            }
            catch (Exception ex) when (ex is InvalidRshpException || ex is AlreadyExistingTermException)
            {
                ErrorMessage = ex.Message;
                return null;
            }
            if (rshp == null)
            {
                ErrorMessage = Properties.Resources.CANNOT_INSERT_RELATIONSHIP;
                return null;
            }
            Refresh();
            UpdateRSHP?.Invoke(rshp.KEs.FirstOrDefault(ke => ke.Concept_order == 1), rshp.KEs.FirstOrDefault(ke => ke.Concept_order == 2), kind, ActionForRelationships.Add, RelationshipType == null);
            return rshp;
        }

        /// <summary>
        /// Removes one of the relationships listed; refused when editing is not allowed or the relationship is not
        /// one of the term's.
        /// </summary>
        public bool Remove(RSHP rshp)
        {
            ErrorMessage = null;
            if (!AllowEdit || rshp == null || !rshp.KEs.Any(ke => ke.Term == Term))
            {
                ErrorMessage = Properties.Resources.CANNOT_DELETE_RELATIONSHIP;
                return false;
            }
            KE source = rshp.KEs.FirstOrDefault(ke => ke.Concept_order == 1);
            KE destination = rshp.KEs.FirstOrDefault(ke => ke.Concept_order == 2);
            dataStore.Vocabulary.ThesaurusRepository.RSHP_Delete(rshp, true);
            Refresh();
            UpdateRSHP?.Invoke(source, destination, rshp.Kind, ActionForRelationships.Remove, RelationshipType == null);
            return true;
        }
    }
}
