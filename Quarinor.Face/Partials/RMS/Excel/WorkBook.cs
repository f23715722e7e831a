using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face.Excel
{
    /// <summary>
    /// A workbook of an Excel repository folder, with the error its test of the RQS configuration found (if any).
    /// </summary>
    public partial class WorkBook : IProject
    {
        public WorkBook(IDatabase database, string location)
        {
            Database = database;
            Location = location;
        }

        public IDatabase Database { get; }

        public string Location { get; }

        public string Name => System.IO.Path.GetFileNameWithoutExtension(Location);

        public string Code => Location;

        public string ApplicationName => "Excel";

        public IEnumerable<IBlock> Blocks => Enumerable.Empty<IBlock>();

        public string TesterWorkbookError { get; set; }

        public HashSet<string> GetBlockCodes()
        {
            return new HashSet<string>();
        }

        public bool IsLoadingLogVerboseLevelEnabled()
        {
            return false;
        }

        public void Close()
        {
        }
    }
}
