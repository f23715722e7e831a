using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models
{
    /// <summary>
    /// The term details' model tab (WinForms): the artifact the term keeps as its model, in the detail ribbon's
    /// models tab.
    /// </summary>
    public class TermModel : ThesaurusTermControlHost<TermModelContainer>
    {
        public bool Init(DataStore dataStore, KE selectedKE, bool addingNewModel, bool isXQA, bool readOnly)
        {
            return base.Init(dataStore) && detail.Init(dataStore, selectedKE, isXQA, readOnly);
        }
    }
}
