namespace Quasator.Next.Domain.Events
{
    /// <summary>
    /// Which part of the workproduct an update changed.
    /// </summary>
    public enum WorkproductChangedField
    {
        Name,
        Header,
        Description,
        Property
    }
}
