using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models
{
    /// <summary>
    /// The term details' model tab (WinForms): the artifact the term keeps as its model, in the detail ribbon's
    /// models tab.
    /// </summary>
    public class TermModel : KnowledgeManagerBaseUserControl, IThesaurusTermControl
    {
        private readonly TermModelContainer termModelContainer = new TermModelContainer();

        public TermModel()
        {
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = termModelContainer });
        }

        public bool Init(DataStore dataStore, KE selectedKE, bool addingNewModel, bool isXQA, bool readOnly)
        {
            bool result = base.Init(dataStore);
            return result && termModelContainer.Init(dataStore, selectedKE, isXQA, readOnly);
        }

        public void ChangeTerm(KE theKE)
        {
            termModelContainer.ChangeTerm(theKE);
        }

        public void ClearContents()
        {
            termModelContainer.ClearContents();
        }

        public void CheckModificationsInSelectedTerm()
        {
            termModelContainer.CheckModificationsInSelectedTerm();
        }
    }
}
