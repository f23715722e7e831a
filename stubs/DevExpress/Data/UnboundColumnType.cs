// Stand-in for DevExpress.Data.UnboundColumnType: the value type of a column without a field.
namespace DevExpress.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }
}
