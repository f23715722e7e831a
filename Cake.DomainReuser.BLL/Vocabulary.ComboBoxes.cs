using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;
using Cake.Engine.Enums;

namespace Cake.DomainReuser.BLL
{
    public partial class Vocabulary
    {
        /// <summary>
        /// The live terms, by name, for the new-rule wizard's term combo box.
        /// </summary>
        public VocabularyDataSet.TermForComboBoxDataTable GetTerm()
        {
            return GetTermForComboBox(term => true);
        }

        /// <summary>
        /// The live verbs (terms whose tag is the engine's verb tag or one below it), by name.
        /// </summary>
        public VocabularyDataSet.TermForComboBoxDataTable GetTermVerb()
        {
            return GetTermForComboBox(term => term.Kind != null && term.Kind.IsTerm_TagWithinMyAncestors(engine.VerbType));
        }

        /// <summary>
        /// The metadata and metadata values to show checked for a container of the metadata tree: the terms below the
        /// container (its children in its own relationship type) that stand in the metadata catalog. Empty without a
        /// container.
        /// </summary>
        public HashSet<Term> Acc_GetMetadataAndValuesToCheckFromContainer(KE container)
        {
            HashSet<Term> catalogTerms = new HashSet<Term>(engine.SCM_GetKEsForRelationship_Type(engine.Semantics_Acc_MetadataCatalog).Values.Select(ke => ke.Term));
            return container == null ? new HashSet<Term>()
                : new HashSet<Term>(container.AssymetricalChildrenTerms.Select(ke => ke.Term).Where(catalogTerms.Contains));
        }

        private VocabularyDataSet.TermForComboBoxDataTable GetTermForComboBox(Func<Term, bool> kind)
        {
            VocabularyDataSet.TermForComboBoxDataTable table = new VocabularyDataSet.TermForComboBoxDataTable();
            foreach (Term term in engine.Terms.Values.OrderBy(t => t.Name, StringComparer.CurrentCultureIgnoreCase))
            {
                if (term.State != CAKEElementState.Deleted && kind(term))
                {
                    table.AddVocabularyRow(term, term.SelectedCluster, term.Kind);
                }
            }
            return table;
        }
    }
}
