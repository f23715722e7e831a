namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// The names the knowledge manager's libraries screen reads after the wizard: the selected source's
    /// URI (its file path) and its connection string, as GetSelectedProjectInternalCode and
    /// GetSelectedConnectionString give them.
    /// </summary>
    public partial class OslcKmConnectionWindow
    {
        public string UriString
        {
            get
            {
                return GetSelectedProjectInternalCode;
            }
        }

        public string ConnectionString
        {
            get
            {
                return GetSelectedConnectionString;
            }
        }
    }
}
