namespace Quarinor.Face.Filters
{
    /// <summary>
    /// Operator of a block's requirement filter.
    /// </summary>
    public partial class RequirementFilterOperator
    {
    }
}
