namespace Quarinor.Bll
{
    public partial class BlockRepository
    {
        /// <summary>
        /// Writes the settings of a block that the quality schema keeps; a null location keeps
        /// the row's.
        /// </summary>
        internal bool UpdateBlockSettings(int blockId, string code, string name, string location,
            string metricsDescription, bool customReportNotification)
        {
            return _database.Execute("UPDATE IrqaBlock SET Code = @p0, Name = @p1, Location = COALESCE(@p2, Location), " +
                "MetricsDescription = @p3, CustomReportNotification = @p4 WHERE id = @p5",
                code, name, location, metricsDescription, customReportNotification, blockId) > 0;
        }
    }
}
