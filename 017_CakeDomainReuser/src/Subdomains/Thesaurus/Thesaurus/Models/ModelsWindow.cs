using Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Images;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Models
{
    /// <summary>
    /// A term's model (the sub-artifact its element keeps, as the models tab shows it) added or edited in a window,
    /// opened by the thesaurus editor: its content picked in the image pane and kept on
    /// OK, as the term's image is; adding makes the element's sub-artifact.
    /// </summary>
    public class ModelsWindow : ImageContentWindow
    {
    }
}
