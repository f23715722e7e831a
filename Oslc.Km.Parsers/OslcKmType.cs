namespace Oslc.Km.Parsers
{
    /// <summary>
    /// The kinds of outside source a knowledge interface reads.
    /// </summary>
    public enum OslcKmType
    {
        PLAIN_TEXT,
        CSV,
        OWL
    }
}
