using Cake.Engine;

namespace Cake.DomainReuser.BLL
{
    public partial class SessionEngine
    {
        private LanguagesRepository languagesRepository;

        /// <summary>
        /// The engine's languages, with the lock of the knowledge cycle.
        /// </summary>
        public LanguagesRepository LanguagesRepository
        {
            get { return languagesRepository ?? (languagesRepository = new LanguagesRepository(this)); }
        }

        /// <summary>
        /// The artifact the knowledge cycle works on while it is locked; none until one is set.
        /// </summary>
        public Artifact WorkingBLR { get; set; }
    }
}
