// Stand-in for Microsoft.Office.Interop.Excel.FormatCondition (Office, not served): a conditional
// format (when the cell's value meets Operator and Formula1, its font and fill change).
namespace Microsoft.Office.Interop.Excel
{
    public class FormatCondition
    {
        internal FormatCondition(XlFormatConditionType type, object @operator, object formula1, object formula2)
        {
            Type = type;
            Operator = @operator;
            Formula1 = formula1;
            Formula2 = formula2;
        }

        public XlFormatConditionType Type { get; }

        public object Operator { get; }

        public object Formula1 { get; }

        public object Formula2 { get; }

        public Font Font { get; } = new Font();

        public Interior Interior { get; } = new Interior();
    }
}
