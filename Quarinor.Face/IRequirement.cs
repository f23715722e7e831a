namespace Quarinor.Face
{
    /// <summary>
    /// A requirement: a work product with its number in the block.
    /// </summary>
    public partial interface IRequirement : IWorkproductInformation
    {
        string AbsoluteNumber { get; }
    }
}
