using System.Data;

namespace User.Stats.DAL.DataSet
{
    /// <summary>
    /// Typed DataSet of the usage database (YEAR).
    /// </summary>
    public partial class YEARDataSet : global::System.Data.DataSet
    {
        public YEARDataSet()
        {
            DataSetName = "YEARDataSet";
            Tables.Add(new YEARDataTable());
        }
    }
}
