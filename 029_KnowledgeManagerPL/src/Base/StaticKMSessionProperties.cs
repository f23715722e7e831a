namespace KnowledgeManager.PL.Base
{
    /// <summary>
    /// These properties are static and they are used trough all the session.
    /// They are useful to implement global features
    /// </summary>
    public class StaticKMSessionProperties
    {
        /// <summary>
        /// Static flag for the whole session, shared by every form without any locking.
        /// </summary>
        public static bool NeedsRecalculateTermsIntegrity = false;
    }
}
