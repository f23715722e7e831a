using System.Windows;
using Cake.DomainReuser.BLL;
using Cake.Engine;
using KnowledgeManager.PL.Terminology.TermEdition.TranslationsUserControl;

namespace Cake.DomainReuser.Subdomains.Thesaurus
{
    /// <summary>
    /// A term's translations viewed and edited in a window, opened by the thesaurus editor: the
    /// term editor's translations control.
    /// </summary>
    public class TranslationsTermsWindow : Window
    {
        private readonly TranslationTermsUserControl translationTermsUserControl = new TranslationTermsUserControl();

        public TranslationsTermsWindow()
        {
            Width = 600;
            Height = 400;
            Content = translationTermsUserControl;
            Closed += (sender, e) => translationTermsUserControl.Dispose();
        }

        public void Init(DataStore dataStore, Term term)
        {
            Title = term?.NormalizedNameFormat;
            translationTermsUserControl.Init(dataStore, term);
        }
    }
}
