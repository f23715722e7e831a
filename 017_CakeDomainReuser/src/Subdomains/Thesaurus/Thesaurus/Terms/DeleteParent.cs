using System;
using System.Collections.Generic;
using System.Linq;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Terms
{
    /// <summary>
    /// A root term excluded from the thesaurus view (the relationship type shown): either the root alone, its
    /// children then becoming roots (RemoveIt), or the root with its whole family (Family). The term stays in the
    /// vocabulary. On OK the editor refreshes around the element to select.
    /// </summary>
    public class DeleteParent : ThesaurusExclusionForm
    {
        public DeleteParent()
            : base("Exclude \"{0}\" only (its children become roots)", "Exclude \"{0}\" with its whole family")
        {
        }

        public OperationTypeOfDeleteRoot OperationOfDeleteRoot { get; private set; }

        protected override void okButton_Click(object sender, EventArgs e)
        {
            OperationOfDeleteRoot = removeItRadioButton.Checked ? OperationTypeOfDeleteRoot.RemoveIt : OperationTypeOfDeleteRoot.Family;
            List<Term> children = dataStore.Engine.SCM_GetDescendantsForTermAndRelationship_Type(term, thesaurusSemantic).Select(ke => ke.Term).ToList();
            Exclude(() =>
            {
                if (OperationOfDeleteRoot == OperationTypeOfDeleteRoot.Family)
                {
                    RemoveWithDescendantsFromView();
                    children.Clear();
                }
                else
                {
                    RemoveFromView(term);
                }
            });
            KE keWhereChild;
            SelectAfterExclusion(children.Select(child => dataStore.Engine.SCM_GetKEsForATermInRSHPType(child, thesaurusSemantic, out keWhereChild).FirstOrDefault()).FirstOrDefault(ke => ke != null));
        }
    }
}
