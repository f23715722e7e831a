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
        public IrqaDataBase.IrqaDataBaseRow GetDatabaseByID(int id, IDbTransaction myTransaction)
        {
            IrqaDataBase.IrqaDataBaseDataTable table = _database.Fill(myTransaction, new IrqaDataBase.IrqaDataBaseDataTable(), "SELECT id, Name, Type, Server FROM IrqaDataBase WHERE id = @p0", id);
            return table.FirstOrDefault();
        }
    }
}
