namespace Quarinor.Bll
{
    /// <summary>
    /// Checks of the system configuration that the clients make before they work.
    /// </summary>
    public static class SystemConfigurationBL
    {
        /// <summary>
        /// Checks the user's custom dictionaries before authoring. This build ships no custom
        /// dictionaries, so there is nothing to check.
        /// </summary>
        public static void CheckCustomDictionaries()
        {
        }
    }
}
