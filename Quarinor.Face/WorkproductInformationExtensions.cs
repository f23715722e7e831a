namespace Quarinor.Face
{
    /// <summary>
    /// Checks on a work product.
    /// </summary>
    public static class WorkproductInformationExtensions
    {
        public static bool ImplementsIRequirement(this IWorkproductInformation workproduct)
        {
            return workproduct is IRequirement;
        }
    }
}
