namespace Cake.Utilities
{
    /// <summary>
    /// What an import did with an element, as a byte (as the import results store it): nothing, created it as new,
    /// overwrote an existing one, or translated it.
    /// </summary>
    public enum ImportStatusEnum : byte
    {
        NoAction,
        CreatedAsNew,
        Overwriten,
        TranslationOK
    }
}
