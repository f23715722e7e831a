namespace Quarinor.Face.Oslc
{
    /// <summary>
    /// A requirements service reached over OSLC, opened from its connection source.
    /// </summary>
    public class Database : SourceDatabase
    {
        public Database(string connectionSource, string catalog)
            : base(connectionSource, Enums.DatabaseType.Oslc)
        {
        }
    }
}
