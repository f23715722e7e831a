using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Quarinor.Face.Excel
{
    /// <summary>
    /// A worksheet of a workbook (code "Name$", as the configuration tester keys it): each row with a code is a
    /// requirement, its fields read from the columns the workbook's configuration maps them to.
    /// </summary>
    public class WorkSheet : FileBlock
    {
        private readonly Dictionary<string, string> columns;

        public WorkSheet(WorkBook workbook, string code, Dictionary<string, string> columns)
            : base(workbook, code, code.TrimEnd('$'))
        {
            this.columns = columns;
        }

        protected override IEnumerable<IWorkproductInformation> ReadWorkproducts()
        {
            using (var tester = new WorkBookConfigurationTester((WorkBook)Project))
            {
                DataTable table;
                if (!tester.GetDataCache().TryGetValue(Code, out table))
                {
                    return Enumerable.Empty<IWorkproductInformation>();
                }
                return table.Rows.Cast<DataRow>()
                    .Select(row => new FileRequirement(this, Value(row, "CodeColumn"), Value(row, "TitleColumn"), Value(row, "DescriptionColumn"), Value(row, "AuthorColumn")))
                    .Where(requirement => !string.IsNullOrWhiteSpace(requirement.WorkProductInternalCode)).ToList();
            }
        }

        private string Value(DataRow row, string field)
        {
            string column;
            return columns.TryGetValue(field, out column) && row.Table.Columns.Contains(column) ? row[column] as string : null;
        }
    }
}
