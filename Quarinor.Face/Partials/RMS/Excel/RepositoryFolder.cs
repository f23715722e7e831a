namespace Quarinor.Face.Excel
{
    /// <summary>
    /// A folder of Excel workbooks, opened from its path.
    /// </summary>
    public class RepositoryFolder : SourceDatabase
    {
        public RepositoryFolder(string connectionSource, bool readOnly)
            : base(connectionSource)
        {
        }
    }
}
