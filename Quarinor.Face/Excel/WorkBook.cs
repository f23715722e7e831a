using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Quarinor.Face.Excel
{
    /// <summary>
    /// A workbook of an Excel repository folder, with the error its test of the RQS configuration found (if any).
    /// Its blocks are its worksheets, read by the columns saved beside it ("&lt;workbook&gt;.eqa"); a workbook
    /// with no saved columns has no blocks.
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

        public IEnumerable<IBlock> Blocks
        {
            get
            {
                string file = Path.ChangeExtension(Location, "eqa");
                if (!File.Exists(file))
                {
                    return Enumerable.Empty<IBlock>();
                }
                Dictionary<string, string> columns = XElement.Load(file).Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
                using (var tester = new WorkBookConfigurationTester(this))
                {
                    return tester.GetDataCache().Values.Select(table => (IBlock)new WorkSheet(this, table.TableName, columns)).ToList();
                }
            }
        }

        public string TesterWorkbookError { get; set; }

        public HashSet<string> GetBlockCodes()
        {
            return new HashSet<string>(Blocks.Select(b => b.Code));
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
