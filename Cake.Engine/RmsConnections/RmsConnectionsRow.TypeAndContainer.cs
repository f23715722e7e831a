namespace Cake.Engine.RmsConnections
{
    public partial class RmsConnectionsRow
    {
        /// <summary>
        /// The connection's tool (RequirementManagementSystem) as a number; a saved connection's column.
        /// </summary>
        public int ConnectionTypeAsInteger
        {
            get { return (int)this["ConnectionTypeAsInteger"]; }
            set { this["ConnectionTypeAsInteger"] = value; }
        }

        /// <summary>
        /// The container (KE) the loaded knowledge hangs from; 0 when it goes into the domain.
        /// </summary>
        public int KeId
        {
            get { return (int)this["KeId"]; }
            set { this["KeId"] = value; }
        }
    }
}
