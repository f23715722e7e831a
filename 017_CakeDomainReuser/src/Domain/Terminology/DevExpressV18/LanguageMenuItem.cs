using System.Windows.Controls;
using Cake.Engine;

namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18
{
    /// <summary>
    /// A menu item that goes to a language (the term grid's "Go to translation in" entries), headed by its name.
    /// </summary>
    public class LanguageMenuItem : MenuItem
    {
        public LanguageMenuItem(Language language)
        {
            MyLanguage = language;
            Header = language != null ? language.WordLanguage : string.Empty;
        }

        public Language MyLanguage { get; private set; }
    }
}
