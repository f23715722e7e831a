// Stand-in for one cell of an Excel sheet (Office, not served): its value, style and format
// conditions.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    internal class Cell
    {
        internal object Value { get; set; }

        internal object Style { get; set; } = "Normal";

        internal List<FormatCondition> Conditions { get; } = new List<FormatCondition>();
    }
}
