using System.Data;

namespace Quarinor.Dal
{
    /// <summary>
    /// Typed DataSet of one table, named as its table.
    /// </summary>
    public abstract class TypedDataSet<TTable> : DataSet where TTable : DataTable, new()
    {
        private readonly string tableName;

        protected TypedDataSet()
        {
            TTable table = new TTable();
            DataSetName = tableName = table.TableName;
            Tables.Add(table);
        }

        protected TTable Table => (TTable)Tables[tableName];
    }
}
