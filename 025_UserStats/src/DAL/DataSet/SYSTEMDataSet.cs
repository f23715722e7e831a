using System.Data;

namespace User.Stats.DAL.DataSet
{
    /// <summary>
    /// Typed DataSet of the usage database (SYSTEM).
    /// </summary>
    public partial class SYSTEMDataSet : global::System.Data.DataSet
    {
        public SYSTEMDataSet()
        {
            DataSetName = "SYSTEMDataSet";
            Tables.Add(new SYSTEMDataTable());
        }
    }
}
