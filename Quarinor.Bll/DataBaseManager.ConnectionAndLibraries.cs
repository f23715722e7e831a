/*
 * Hands out one cached connection and one cached LibrariesRepository, both built from _database on
 * first use.
 */
using System.Data;

namespace Quarinor.Bll
{
    public partial class DataBaseManager
    {
        private IDbConnection _connection;
        private LibrariesRepository _librariesRepository;

        public string ConnectionString => _database?.ConnectionString;

        /// <summary>
        /// An open connection of the manager, on which callers begin the transactions that span several
        /// repository calls.
        /// </summary>
        public IDbConnection Connection
        {
            get
            {
                // A connection in any state but Open is replaced by a newly opened one. Callers
                // therefore always get an open connection, though not necessarily the one they
                // used before.
                if (_connection == null || _connection.State != ConnectionState.Open)
                {
                    _connection = _database.OpenConnection();
                }
                return _connection;
            }
        }

        public LibrariesRepository LibrariesRepository
        {
            get
            {
                if (_librariesRepository == null)
                {
                    _librariesRepository = new LibrariesRepository(_database);
                }
                return _librariesRepository;
            }
        }
    }
}
