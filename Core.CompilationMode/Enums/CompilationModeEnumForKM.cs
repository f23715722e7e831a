namespace Core.CompilationMode.Enums
{
    /// <summary>
    /// Modes of a knowledgeManager (017) build, as its start reads them from the mode file.
    /// </summary>
    public enum CompilationModeEnumForKM
    {
        NormalKM,
        Torvario,
        Zaldatix,
        Ralsaren,
        R_Plus,
        Technologic_Preview
    }
}
