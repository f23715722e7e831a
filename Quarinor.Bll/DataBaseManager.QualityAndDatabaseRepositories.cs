/*
 * Creates each repository on first access and returns the same instance afterwards;
 * QualityRepository is built without _database, DatabaseRepository with it.
 */
namespace Quarinor.Bll
{
    public partial class DataBaseManager
    {
        private QualityRepository _qualityRepository;
        private DatabaseRepository _databaseRepository;

        public QualityRepository QualityRepository
        {
            get { return _qualityRepository ?? (_qualityRepository = new QualityRepository()); }
        }

        public DatabaseRepository DatabaseRepository
        {
            get { return _databaseRepository ?? (_databaseRepository = new DatabaseRepository(_database)); }
        }
    }
}
