namespace Cake.DomainReuser
{
    /// <summary>
    /// What this knowledge manager's edition can do, as the main window asks when it closes: whether it works in
    /// several languages at once, and whether a save checks the vocabulary's changes for the spellchecker. Both are
    /// off unless the start turns them on.
    /// </summary>
    public static class CapabilitiesKM
    {
        public static bool IsMultilanguageMode { get; set; }

        public static bool MustCheckChangesForSpellchecker { get; set; }
    }
}
