using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quarinor.Face.Excel
{
    /// <summary>
    /// A folder of Excel workbooks, opened from its path: each workbook (.xlsx, .xlsm) is a project.
    /// </summary>
    public class RepositoryFolder : SourceDatabase
    {
        public RepositoryFolder(string connectionSource, bool readOnly)
            : base(connectionSource, Enums.DatabaseType.Excel)
        {
        }

        protected override IEnumerable<IProject> ReadProjects()
        {
            return Directory.Exists(Name)
                ? Directory.GetFiles(Name).Where(f => Path.GetExtension(f).ToLowerInvariant() == ".xlsx" || Path.GetExtension(f).ToLowerInvariant() == ".xlsm").OrderBy(f => f).Select(f => (IProject)new WorkBook(this, f))
                : null;
        }
    }
}
