// Stand-in for DevExpress.Data.Filtering's criteria (CriteriaOperator, BinaryOperator, GroupOperator): a grid filter
// built from property comparisons joined by And, written in the criteria language ("[Name] = 'x' And [Flag] = False").
using System.Globalization;
using System.Linq;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        public static CriteriaOperator And(params CriteriaOperator[] operands)
        {
            return new GroupOperator(operands);
        }
    }

    /// <summary>
    /// A property equal to a value.
    /// </summary>
    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(string propertyName, object value)
        {
            PropertyName = propertyName;
            Value = value;
        }

        public string PropertyName { get; }

        public object Value { get; }

        public override string ToString()
        {
            string value = Value is string text ? "'" + text.Replace("'", "''") + "'" : string.Format(CultureInfo.InvariantCulture, "{0}", Value);
            return "[" + PropertyName + "] = " + value;
        }
    }

    /// <summary>
    /// Operands joined by And.
    /// </summary>
    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(params CriteriaOperator[] operands)
        {
            Operands = operands;
        }

        public CriteriaOperator[] Operands { get; }

        public override string ToString()
        {
            return string.Join(" And ", Operands.Select(operand => operand is GroupOperator ? "(" + operand + ")" : operand.ToString()));
        }
    }
}
