/*
 * Pairs a typed DataRow with an integer index; both values are set only by the constructor.
 */
using System.Data;

namespace Cake.DomainReuser
{
    public class DataRowAndIndex<TDataRow> where TDataRow : DataRow
    {
        public int Index { get; private set; }
        public TDataRow DataRow { get; private set; }

        public DataRowAndIndex(TDataRow dataRow, int index)
        {
            this.DataRow = dataRow;
            this.Index = index;
        }
    }  
}
