using System.Collections.Generic;
using System.IO;

namespace Quarinor.Face.Reqif
{
    /// <summary>
    /// A ReqIF file, opened from its path: the file is its one project.
    /// </summary>
    public class Database : SourceDatabase
    {
        public Database(string connectionSource, bool readOnly)
            : base(connectionSource, Enums.DatabaseType.Reqif)
        {
        }

        protected override IEnumerable<IProject> ReadProjects()
        {
            return File.Exists(Name) ? new IProject[] { new Project(this, Name) } : null;
        }
    }
}
