using Cake.DomainReuser.BLL;
using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.GeneralDetail;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus
{
    /// <summary>
    /// The term details' general tab (WinForms): the term's classifier, note and historical note, in the detail
    /// ribbon's term tab; the details save them with the name.
    /// </summary>
    public class General : ThesaurusTermControlHost<GeneralDetailUserControl>
    {
        public event GeneralDetailUserControl.NavigateBreadCrumbInTree NavigateBreadCrumb
        {
            add { detail.NavigateBreadCrumb += value; }
            remove { detail.NavigateBreadCrumb -= value; }
        }

        public event GeneralDetailUserControl.UpdateRSHPInTree UpdateRSHP
        {
            add { detail.UpdateRSHP += value; }
            remove { detail.UpdateRSHP -= value; }
        }

        public event GeneralDetailUserControl.UpdateFormAfterEditEventHandler UpdateFormAfterEdit
        {
            add { detail.UpdateFormAfterEdit += value; }
            remove { detail.UpdateFormAfterEdit -= value; }
        }

        public string Classifier { get { return detail.Classifier; } }

        public string Note { get { return detail.Note; } }

        public string HistoricalNote { get { return detail.HistoricalNote; } }

        public bool Init(DataStore dataStore, KE selectedKE)
        {
            bool result = base.Init(dataStore);
            detail.Init(dataStore, selectedKE, false);
            return result;
        }

        /// <summary>
        /// Selects the classifier's text (to be corrected).
        /// </summary>
        public void SelectAllClassificationCode()
        {
            detail.termDocumentationControl1.SelectAllClassificationCode();
        }
    }
}
