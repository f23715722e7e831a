using System.Collections.Generic;

namespace Quarinor.Bll
{
    /// <summary>
    /// A project whose quality the cache holds: its row, its database row and the codes of its blocks.
    /// </summary>
    public partial class ConnectedProjectsInfo
    {
        public ConnectedProjectsInfo(int projectId, int databaseId, bool blockInternalCodesAreUniqueAtRepositoryLevel, string path, HashSet<string> blockCodes)
        {
            ProjectId = projectId;
            DatabaseId = databaseId;
            BlockInternalCodesAreUniqueAtRepositoryLevel = blockInternalCodesAreUniqueAtRepositoryLevel;
            Path = path;
            BlockCodes = blockCodes ?? new HashSet<string>();
        }

        public int ProjectId { get; }

        public int DatabaseId { get; }

        public bool BlockInternalCodesAreUniqueAtRepositoryLevel { get; }

        public string Path { get; }

        public HashSet<string> BlockCodes { get; }
    }
}
