namespace Core.CompilationMode.Enums
{
    /// <summary>
    /// Modes of a verification and validation build. The first commit names none of them; the
    /// mode file's lines are parsed into this type.
    /// </summary>
    public enum CompilationModeEnumForVV
    {
    }
}
