using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images
{
    /// <summary>
    /// The term details' image tab (WinForms): the term's image in the image pane.
    /// </summary>
    public class ImageContentUserControl : KnowledgeManagerBaseUserControl, IThesaurusTermControl
    {
        private readonly ImageUserControl imageUserControl = new ImageUserControl();

        public ImageContentUserControl()
        {
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = imageUserControl });
        }

        public bool Init(DataStore dataStore, KE selectedKE, bool addingNewImage)
        {
            bool result = base.Init(dataStore);
            return result && imageUserControl.Init(dataStore, selectedKE, addingNewImage, false);
        }

        public void ChangeTerm(KE theKE)
        {
            imageUserControl.ChangeTerm(theKE);
        }

        public void ClearContents()
        {
            imageUserControl.ClearContents();
        }

        public void CheckModificationsInSelectedTerm()
        {
            imageUserControl.CheckModificationsInSelectedTerm();
        }
    }
}
