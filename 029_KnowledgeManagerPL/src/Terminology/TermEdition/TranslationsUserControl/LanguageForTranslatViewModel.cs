/*
 * Exposes a language name as a bindable label and raises a change notification whenever it is set.
 */
using System.Runtime.CompilerServices;
using Privara.Windows.MVVM.ViewModels;

namespace KnowledgeManager.PL.Terminology.TermEdition.TranslationsUserControl
{
    public class LanguageForTranslatViewModel : ViewModelBase
    {
        private string _LanguageName;
        private const string LanguageNamePropertyName = "LanguageName";
        public string LanguageName
        {
            get
            {
                // Reading appends ": ", so a stored "French" reads back as "French: " and null
                // reads as ": ".
                return $"{_LanguageName}: ";
            }
            set
            {
                _LanguageName = value;
                this.OnPropertyChanged(LanguageNamePropertyName);
            }
        }

    }
}
