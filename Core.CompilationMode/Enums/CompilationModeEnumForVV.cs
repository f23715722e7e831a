namespace Core.CompilationMode.Enums
{
    /// <summary>
    /// Modes of a verification and validation build. No code names one, so it has no members; the
    /// mode file's lines are parsed into this type.
    /// </summary>
    public enum CompilationModeEnumForVV
    {
    }
}
