/*
 * Creates the LibrariesRepository over the DataStore's Engine on first access and returns the same
 * instance afterwards.
 */
namespace Cake.DomainReuser.BLL
{
    public partial class DataStore
    {
        private LibrariesRepository librariesRepository;

        /// <summary>
        /// The engine's knowledge libraries.
        /// </summary>
        public LibrariesRepository LibrariesRepository
        {
            // Engine is read only on this first access.
            get { return librariesRepository ?? (librariesRepository = new LibrariesRepository(Engine)); }
        }
    }
}
