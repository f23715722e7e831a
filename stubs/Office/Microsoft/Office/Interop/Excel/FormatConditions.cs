// Stand-in for Microsoft.Office.Interop.Excel.FormatConditions (Office, not served): the
// conditional formats of a cell.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public class FormatConditions : IEnumerable
    {
        private readonly Cell cell;

        internal FormatConditions(Cell cell)
        {
            this.cell = cell;
        }

        public int Count
        {
            get { return cell.Conditions.Count; }
        }

        public dynamic Add(XlFormatConditionType Type, object Operator = null, object Formula1 = null, object Formula2 = null)
        {
            FormatCondition condition = new FormatCondition(Type, Operator, Formula1, Formula2);
            cell.Conditions.Add(condition);
            return condition;
        }

        public IEnumerator GetEnumerator()
        {
            return cell.Conditions.GetEnumerator();
        }
    }
}
