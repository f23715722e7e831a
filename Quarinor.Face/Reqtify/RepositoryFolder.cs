namespace Quarinor.Face.Reqtify
{
    /// <summary>
    /// A Reqtify repository folder, opened from its path.
    /// </summary>
    public class RepositoryFolder : SourceDatabase
    {
        public RepositoryFolder(string connectionSource, bool readOnly)
            : base(connectionSource, Enums.DatabaseType.Reqtify)
        {
        }
    }
}
