using System.Data;

namespace User.Stats.DAL.DataSet
{
    /// <summary>
    /// Typed DataSet of the usage database (ACTIONS).
    /// </summary>
    public partial class ACTIONSDataSet : global::System.Data.DataSet
    {
        public ACTIONSDataSet()
        {
            DataSetName = "ACTIONSDataSet";
            Tables.Add(new ACTIONSDataTable());
        }
    }
}
