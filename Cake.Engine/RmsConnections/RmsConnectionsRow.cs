using System;
using System.Data;

namespace Cake.Engine.RmsConnections
{
    /// <summary>
    /// One connection to an outside source: its server (a file or address) and its connection string.
    /// </summary>
    public partial class RmsConnectionsRow : DataRow
    {
        internal RmsConnectionsRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        public string ConnectionName
        {
            get { return this["ConnectionName"] as string; }
            set { this["ConnectionName"] = value; }
        }

        public string ConnectionDescription
        {
            get { return this["ConnectionDescription"] as string; }
            set { this["ConnectionDescription"] = value; }
        }

        public string ConnectionServer
        {
            get { return this["ConnectionServer"] as string; }
            set { this["ConnectionServer"] = value; }
        }

        public string ConnectionString
        {
            get { return this["ConnectionString"] as string; }
            set { this["ConnectionString"] = value; }
        }

        /// <summary>
        /// The container (KE) the loaded knowledge hangs from; null when it goes into the domain.
        /// </summary>
        public int? NullableKeId
        {
            get { return IsNull("KeId") ? (int?)null : Convert.ToInt32(this["KeId"]); }
            set { this["KeId"] = value.HasValue ? (object)value.Value : DBNull.Value; }
        }
    }
}
