using System.Windows;
using System.Windows.Forms.Integration;
using KnowledgeManager.PL.Base;
using KnowledgeManager.PL.Thesaurus;
using Cake.Engine;

namespace Cake.DomainReuser.Subdomains.Thesaurus.Thesaurus
{
    /// <summary>
    /// A term details' tab (WinForms) hosting the WPF control that shows the term's details of the tab, which
    /// follows the selected term (ChangeTerm, ClearContents, CheckModificationsInSelectedTerm).
    /// </summary>
    public abstract class ThesaurusTermControlHost<TDetail> : KnowledgeManagerBaseUserControl, IThesaurusTermControl
        where TDetail : UIElement, IThesaurusTermControl, new()
    {
        protected readonly TDetail detail = new TDetail();

        protected ThesaurusTermControlHost()
        {
            Controls.Add(new ElementHost { Dock = System.Windows.Forms.DockStyle.Fill, Child = detail });
        }

        public void ChangeTerm(KE theKE)
        {
            detail.ChangeTerm(theKE);
        }

        public void ClearContents()
        {
            detail.ClearContents();
        }

        public void CheckModificationsInSelectedTerm()
        {
            detail.CheckModificationsInSelectedTerm();
        }
    }
}
