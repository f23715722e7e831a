// Stand-in for Microsoft.Office.Interop.Excel.Workbook (Office, not served): a workbook with its
// sheets (held in memory), or the workbook behind an embedded Excel.Chart object. Path is empty
// until the workbook has been saved.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        public Workbook()
        {
        }

        internal Workbook(Application application, string path, string name)
        {
            Application = application;
            Path = path;
            Name = name;
            Sheets.Add(new Worksheet(this, "Sheet1"));
        }

        public Chart ActiveChart { get; } = new Chart();

        public Application Application { get; }

        public string Path { get; internal set; } = string.Empty;

        public string Name { get; internal set; } = string.Empty;

        internal List<Worksheet> Sheets { get; } = new List<Worksheet>();
    }
}
