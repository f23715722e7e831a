using System.Data;

namespace User.Stats.DAL.DataSet
{
    /// <summary>
    /// Typed DataSet of the usage database (MONTH).
    /// </summary>
    public partial class MONTHDataSet : global::System.Data.DataSet
    {
        public MONTHDataSet()
        {
            DataSetName = "MONTHDataSet";
            Tables.Add(new MONTHDataTable());
        }
    }
}
