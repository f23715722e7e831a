namespace Quasator.Next.Domain.Dtos.Versions
{
    /// <summary>
    /// One scalar property that differs between two versions, keyed by PropertyName.
    /// </summary>
    public class ScalarPropertyDiffDto
    {
        public string PropertyName { get; set; }
        public string? OldValue { get; set; }
        public string? NewValue { get; set; }
        public string? ValueDiff { get; set; }
    }
}
