using System.Data;

namespace User.Stats.DAL.DataSet
{
    /// <summary>
    /// Typed DataSet of the usage database (LOGIN).
    /// </summary>
    public partial class LOGINDataSet : global::System.Data.DataSet
    {
        public LOGINDataSet()
        {
            DataSetName = "LOGINDataSet";
            Tables.Add(new LOGINDataTable());
        }
    }
}
