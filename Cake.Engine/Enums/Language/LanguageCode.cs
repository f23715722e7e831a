namespace Cake.Engine.Enums.Language
{
    /// <summary>
    /// The internal codes of the engine's languages, as the engine adds them (English is 1).
    /// </summary>
    public enum LanguageCode
    {
        English = 1
    }
}
