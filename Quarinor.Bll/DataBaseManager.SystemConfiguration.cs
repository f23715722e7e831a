/*
 * Creates the SystemConfigurationRepository on first access, without _database, and reuses it
 * afterwards.
 */
namespace Quarinor.Bll
{
    public partial class DataBaseManager
    {
        private SystemConfigurationRepository _systemConfigurationRepository;

        public SystemConfigurationRepository SystemConfigurationRepository
        {
            get { return _systemConfigurationRepository ?? (_systemConfigurationRepository = new SystemConfigurationRepository()); }
        }
    }
}
