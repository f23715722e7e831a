using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    /// <summary>
    /// The term details' metaproperties tab (WinForms): the term's metaproperties in the detail ribbon's
    /// properties tab, which tells when the term's sub-artifact is added or deleted.
    /// </summary>
    public class MetapropertiesUserControl : ThesaurusTermControlHost<MetapropertiesUC>
    {
        public delegate void AddOrDeleteSubArtifactInTermEventHandler(KE originalKEToDrawArtifactContent, bool delete);

        public event AddOrDeleteSubArtifactInTermEventHandler AddOrDeleteSubArtifactInTerm;

        public MetapropertiesUserControl()
        {
            detail.AddOrDeleteSubArtifactInTerm += (ke, delete) => AddOrDeleteSubArtifactInTerm?.Invoke(ke, delete);
        }

        public bool Init(DataStore dataStore, KE selectedKE, bool showTotalRow, bool rtb, bool grid)
        {
            return base.Init(dataStore) && detail.Init(dataStore, selectedKE, showTotalRow, rtb, grid, false);
        }
    }
}
