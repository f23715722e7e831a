namespace Quasator.Next.Domain.Events
{
    /// <summary>
    /// What happened to the workproduct of a <see cref="WorkproductChangedEvent"/>.
    /// </summary>
    public enum ChangeAction
    {
        Created,
        Updated,
        Deleted
    }
}
