using Quarinor.Dal;
using System.Linq;

namespace Quarinor.Bll
{
    public partial class BlockRepository
    {
        /// <summary>
        /// The block's row, or null when the quality database doesn't hold it.
        /// </summary>
        public IrqaBlock.IrqaBlockRow GetBlockByID(int id)
        {
            return _database.Fill(new IrqaBlock.IrqaBlockDataTable(), SELECT_BLOCK + " WHERE id = @p0", id).FirstOrDefault();
        }
    }
}
