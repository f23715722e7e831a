using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.GeneralDetail;
using Cake.Engine;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus
{
    /// <summary>
    /// The term details' general tab (WinForms): the term's classifier, note and historical note, in the detail
    /// ribbon's term tab; the details save them with the name.
    /// </summary>
    public class General : KnowledgeManagerBaseUserControl, IThesaurusTermControl
    {
        private readonly GeneralDetailUserControl generalDetail = new GeneralDetailUserControl();

        public General()
        {
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = generalDetail });
        }

        public event GeneralDetailUserControl.NavigateBreadCrumbInTree NavigateBreadCrumb
        {
            add { generalDetail.NavigateBreadCrumb += value; }
            remove { generalDetail.NavigateBreadCrumb -= value; }
        }

        public event GeneralDetailUserControl.UpdateRSHPInTree UpdateRSHP
        {
            add { generalDetail.UpdateRSHP += value; }
            remove { generalDetail.UpdateRSHP -= value; }
        }

        public event GeneralDetailUserControl.UpdateFormAfterEditEventHandler UpdateFormAfterEdit
        {
            add { generalDetail.UpdateFormAfterEdit += value; }
            remove { generalDetail.UpdateFormAfterEdit -= value; }
        }

        public string Classifier { get { return generalDetail.Classifier; } }

        public string Note { get { return generalDetail.Note; } }

        public string HistoricalNote { get { return generalDetail.HistoricalNote; } }

        public bool Init(DataStore dataStore, KE selectedKE)
        {
            bool result = base.Init(dataStore);
            generalDetail.Init(dataStore, selectedKE, false);
            return result;
        }

        public void ChangeTerm(KE theKE)
        {
            generalDetail.ChangeTerm(theKE);
        }

        public void ClearContents()
        {
            generalDetail.ClearContents();
        }

        public void CheckModificationsInSelectedTerm()
        {
            generalDetail.CheckModificationsInSelectedTerm();
        }

        /// <summary>
        /// Selects the classifier's text (to be corrected).
        /// </summary>
        public void SelectAllClassificationCode()
        {
            generalDetail.termDocumentationControl1.SelectAllClassificationCode();
        }
    }
}
