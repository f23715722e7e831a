using Cake.DomainReuser.BLL;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images
{
    /// <summary>
    /// The term details' image tab (WinForms): the term's image in the image pane.
    /// </summary>
    public class ImageContentUserControl : ThesaurusTermControlHost<ImageUserControl>
    {
        public bool Init(DataStore dataStore, KE selectedKE, bool addingNewImage)
        {
            return base.Init(dataStore) && detail.Init(dataStore, selectedKE, addingNewImage, false);
        }
    }
}
