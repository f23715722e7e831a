namespace Cake.DomainReuser.BLL
{
    public partial class LanguagesRepository
    {
        private readonly KnowledgeCycleLock lockKnowledgeCycle = new KnowledgeCycleLock();

        /// <summary>
        /// The lock of the knowledge cycle over the languages (open until someone locks it).
        /// </summary>
        public KnowledgeCycleLock LockKnowledgeCycle
        {
            get { return lockKnowledgeCycle; }
        }
    }

    /// <summary>
    /// A lock that is taken and released.
    /// </summary>
    public class KnowledgeCycleLock
    {
        public bool IsLocked { get; set; }
    }
}
