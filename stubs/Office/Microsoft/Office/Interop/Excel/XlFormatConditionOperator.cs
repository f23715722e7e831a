// Stand-in for Microsoft.Office.Interop.Excel.XlFormatConditionOperator (Office, not served).
namespace Microsoft.Office.Interop.Excel
{
    public enum XlFormatConditionOperator
    {
        xlBetween = 1,
        xlNotBetween = 2,
        xlEqual = 3,
        xlNotEqual = 4,
        xlGreater = 5,
        xlLess = 6,
        xlGreaterEqual = 7,
        xlLessEqual = 8
    }
}
