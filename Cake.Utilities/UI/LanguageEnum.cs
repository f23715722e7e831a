namespace Cake.Utilities
{
    /// <summary>
    /// The languages' fixed codes (a language's JC in the engine), by their ISO names.
    /// </summary>
    public static class LanguageEnum
    {
        public const int ja = 7;
    }
}
