/*
 * True only when the engine has a Japanese language and its JC matches this language's JC; it is
 * false when there is no engine.
 */
namespace Cake.Engine
{
    public partial class Language
    {
        public bool IsJapanese
        {
            get { return Engine?.JapaneseLanguage != null && JC == Engine.JapaneseLanguage.JC; }
        }
    }
}
