// Stand-in for DevExpress.Data.SummaryItemType: what a summary computes.
namespace DevExpress.Data
{
    public enum SummaryItemType
    {
        None,
        Count,
        Sum,
        Min,
        Max,
        Average,
        Custom
    }
}
