namespace Quarinor.Face.Native
{
    /// <summary>
    /// A repository of the program's own XML format, opened from its path.
    /// </summary>
    public class Database : SourceDatabase
    {
        public Database(string connectionSource, bool readOnly)
            : base(connectionSource, Enums.DatabaseType.Native)
        {
        }
    }
}
