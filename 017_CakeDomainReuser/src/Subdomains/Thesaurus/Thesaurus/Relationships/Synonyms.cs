using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Relationships
{
    /// <summary>
    /// The term details' synonyms tab (WinForms): the term's synonyms in the detail ribbon's synonyms list; a
    /// synonym changed is told to the tree (UpdateSynonym).
    /// </summary>
    public class Synonyms : KnowledgeManagerBaseUserControl, IThesaurusTermControl
    {
        private readonly SynonymsDataGrid synonymsDataGrid = new SynonymsDataGrid();

        public Synonyms()
        {
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = synonymsDataGrid });
        }

        public event RelationshipsTabControl.MergeTermEventHandler MergeTerm_WithPreview
        {
            add { synonymsDataGrid.MergeTerm_WithPreview += value; }
            remove { synonymsDataGrid.MergeTerm_WithPreview -= value; }
        }

        public event SynonymsDataGrid.UpdateSynonymForOperationReplaceInTree UpdateSynonym
        {
            add { synonymsDataGrid.UpdateSynonym += value; }
            remove { synonymsDataGrid.UpdateSynonym -= value; }
        }

        public bool Init(DataStore dataStore, KE selectedKE)
        {
            bool result = base.Init(dataStore);
            synonymsDataGrid.Init(dataStore, selectedKE, false);
            return result;
        }

        public void UpdateUI()
        {
            synonymsDataGrid.UpdateUI();
        }

        public void ChangeTerm(KE theKE)
        {
            synonymsDataGrid.ChangeTerm(theKE);
        }

        public void ClearContents()
        {
            synonymsDataGrid.ClearContents();
        }

        public void CheckModificationsInSelectedTerm()
        {
        }
    }
}
