namespace Quarinor.Face.Filters
{
    /// <summary>
    /// Kind of the field a block's requirement filter tests.
    /// </summary>
    public enum RequirementFilterType
    {
        None = 0
    }
}
