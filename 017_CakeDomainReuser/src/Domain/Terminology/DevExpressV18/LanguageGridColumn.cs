using Cake.Engine;
using DevExpress.Xpf.Grid;

namespace Cake.DomainReuser.Domain.Terminology.DevExpressV18
{
    /// <summary>
    /// A term grid column showing the terms' translations in a language.
    /// </summary>
    public class LanguageGridColumn : GridColumn
    {
        public LanguageGridColumn(Language language)
        {
            TheLanguage = language;
            AllowEditing = DevExpress.Utils.DefaultBoolean.False;
        }

        public Language TheLanguage { get; private set; }

        /// <summary>
        /// Whether the column shows that language (the same language code).
        /// </summary>
        public bool IsSameLanguage(Language language)
        {
            return language != null && TheLanguage != null && language.JC == TheLanguage.JC;
        }
    }
}
