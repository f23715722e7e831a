using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Domain.InferenceRules.NewInferenceRuleWizard.MetaProperties
{
    /// <summary>
    /// The term details' metaproperties tab (WinForms): the term's metaproperties in the detail ribbon's
    /// properties tab, which tells when the term's sub-artifact is added or deleted.
    /// </summary>
    public class MetapropertiesUserControl : KnowledgeManagerBaseUserControl, IThesaurusTermControl
    {
        public delegate void AddOrDeleteSubArtifactInTermEventHandler(KE originalKEToDrawArtifactContent, bool delete);

        public event AddOrDeleteSubArtifactInTermEventHandler AddOrDeleteSubArtifactInTerm;

        private readonly MetapropertiesUC metapropertiesUC = new MetapropertiesUC();

        public MetapropertiesUserControl()
        {
            metapropertiesUC.AddOrDeleteSubArtifactInTerm += (ke, delete) => AddOrDeleteSubArtifactInTerm?.Invoke(ke, delete);
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = metapropertiesUC });
        }

        public bool Init(DataStore dataStore, KE selectedKE, bool showTotalRow, bool rtb, bool grid)
        {
            bool result = base.Init(dataStore);
            return result && metapropertiesUC.Init(dataStore, selectedKE, showTotalRow, rtb, grid, false);
        }

        public void ChangeTerm(KE theKE)
        {
            metapropertiesUC.ChangeTerm(theKE);
        }

        public void ClearContents()
        {
            metapropertiesUC.ClearContents();
        }

        public void CheckModificationsInSelectedTerm()
        {
            metapropertiesUC.CheckModificationsInSelectedTerm();
        }
    }
}
