using System.Data;

namespace User.Stats.DAL.DataSet
{
    /// <summary>
    /// Typed DataSet of the usage database (COMPANY).
    /// </summary>
    public partial class COMPANYDataSet : global::System.Data.DataSet
    {
        public COMPANYDataSet()
        {
            DataSetName = "COMPANYDataSet";
            Tables.Add(new COMPANYDataTable());
        }
    }
}
