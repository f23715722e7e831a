namespace Cake.Engine.RmsConnections
{
    public partial class RmsConnectionsDataTable
    {
        /// <summary>
        /// How many saved connections the table holds.
        /// </summary>
        public int Count
        {
            get { return Rows.Count; }
        }
    }
}
