using Quarinor.Dal;
using System.Data;
using System.Linq;

namespace Quarinor.Bll
{
    public partial class DatabaseRepository
    {
        /// <summary>
        /// The database's row, or null when the quality database doesn't hold it.
        /// </summary>
        public IrqaDatabase.IrqaDatabaseRow GetDatabaseByID(int id, IDbTransaction myTransaction)
        {
            IrqaDatabase.IrqaDatabaseDataTable table = _database.Fill(myTransaction, new IrqaDatabase.IrqaDatabaseDataTable(), "SELECT id, Name, Type, Server FROM IrqaDataBase WHERE id = @p0", id);
            return table.FirstOrDefault();
        }
    }
}
