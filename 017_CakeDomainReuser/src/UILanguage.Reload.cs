namespace Cake.DomainReuser
{
    internal static partial class UILanguage
    {
        /// <summary>
        /// Has the program open the knowledge base again once the main window closes, on the same connection (as a
        /// change of language does).
        /// </summary>
        public static void MarkApplicationToBeReloaded()
        {
            Program.reConnectWithAnotherLanguage = true;
        }
    }
}
