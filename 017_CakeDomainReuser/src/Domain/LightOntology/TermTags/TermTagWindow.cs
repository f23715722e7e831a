using System.Windows;
using System.Windows.Forms.Integration;
using Cake.DomainReuser.BLL;
using KnowledgeManager.PL.Thesaurus;

namespace Cake.DomainReuser.Domain.LightOntology.TermTags
{
    /// <summary>
    /// The engine's term tags as their hierarchy in a window of their own (the main window's term tags button): 017's
    /// term tags screen hosted in WPF.
    /// </summary>
    public class TermTagWindow : Window
    {
        private readonly TermTags termTags;

        public TermTagWindow()
        {
            Title = Program.AssemblyTitle;
            Width = 500;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            termTags = new TermTags();
            Content = new WindowsFormsHost { Child = termTags };
        }

        public bool Init(DataStore dataStore)
        {
            return termTags.Init(dataStore, EnumThesaurusSelector.KM, false, null);
        }
    }
}
