using System;
using System.Windows.Forms;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus.Suggestions
{
    /// <summary>
    /// The term details' suggestions option: the details keep one, show
    /// or hide it with the rest and clear it; no screen places it, so it holds nothing to show.
    /// </summary>
    public class TermSuggestions : UserControl
    {
        public void ClearContents()
        {
            Controls.Clear();
        }
    }
}
