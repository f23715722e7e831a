using System.Data;

namespace User.Stats.DAL.DataSet
{
    /// <summary>
    /// Typed DataSet of the usage database (USER).
    /// </summary>
    public partial class USERDataSet : global::System.Data.DataSet
    {
        public USERDataSet()
        {
            DataSetName = "USERDataSet";
            Tables.Add(new USERDataTable());
        }
    }
}
