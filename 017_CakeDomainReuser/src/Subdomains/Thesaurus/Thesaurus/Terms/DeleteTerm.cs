using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Terms
{
    /// <summary>
    /// A term with a parent excluded from the thesaurus view (the relationship type shown): either the term alone,
    /// its children then hanging from its parent (RemoveIt), or the term with its whole branch (RemoveEntire).
    /// The term stays in the vocabulary. On OK the editor refreshes around the parent.
    /// </summary>
    public class DeleteTerm : ThesaurusExclusionForm
    {
        public DeleteTerm()
            : base("Exclude \"{0}\" only (its children go to its parent)", "Exclude \"{0}\" with its whole branch")
        {
        }

        public OperationTypeOfDeleteTerm OperationOfDeleteTerm { get; private set; }

        /// <summary>
        /// The parent's element in the view after the exclusion.
        /// </summary>
        public KE NewParentKE { get; private set; }

        protected override void okButton_Click(object sender, EventArgs e)
        {
            OperationOfDeleteTerm = removeItRadioButton.Checked ? OperationTypeOfDeleteTerm.RemoveIt : OperationTypeOfDeleteTerm.RemoveEntire;
            KE keWhereTermIsChild;
            dataStore.Engine.SCM_GetKEsForATermInRSHPType(term, thesaurusSemantic, out keWhereTermIsChild);
            Term parent = keWhereTermIsChild?.RSHP.KEs.Where(ke => ke.Concept_order == 1).Select(ke => ke.Term).FirstOrDefault();
            Exclude(() =>
            {
                if (OperationOfDeleteTerm == OperationTypeOfDeleteTerm.RemoveIt)
                {
                    foreach (KE child in dataStore.Engine.SCM_GetDescendantsForTermAndRelationship_Type(term, thesaurusSemantic).ToList())
                    {
                        dataStore.Vocabulary.ThesaurusRepository.RSHP_Delete(child.RSHP, false);
                        if (parent != null)
                        {
                            dataStore.Vocabulary.ThesaurusRepository.RSHP_Add(thesaurusSemantic, null, 0, parent, child.Term, false,
                                child.MinimumMultiplicity.ToString(), dataStore.Engine.SCM_GetTextValueFromMultiplicityDouble(child.MaximumMultiplicity));
                        }
                    }
                    RemoveFromView(term);
                }
                else
                {
                    RemoveWithDescendantsFromView();
                }
            });
            NewParentKE = parent == null ? null : ElementInView(parent);
            SelectAfterExclusion(NewParentKE);
        }

        private KE ElementInView(Term inView)
        {
            KE keWhereChild;
            List<KE> kes = dataStore.Engine.SCM_GetKEsForATermInRSHPType(inView, thesaurusSemantic, out keWhereChild);
            return keWhereChild ?? kes.FirstOrDefault();
        }
    }
}
