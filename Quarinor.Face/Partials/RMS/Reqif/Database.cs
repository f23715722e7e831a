namespace Quarinor.Face.Reqif
{
    /// <summary>
    /// A ReqIF file, opened from its path.
    /// </summary>
    public class Database : SourceDatabase
    {
        public Database(string connectionSource, bool readOnly)
            : base(connectionSource)
        {
        }
    }
}
