/*
 * Describes the changes between two versions of a work product. Scalar property changes and
 * metadata changes are each split into added, updated and deleted lists.
 */
namespace Quasator.Next.Domain.Dtos.Versions
{
    public class MetadataDiffDto
    {
        /// <summary>
        /// Tag and ValueType have no default, so they are null until assigned.
        /// </summary>
        public string Tag { get; set; }
        public string ValueType { get; set; }
        public string? OldValue { get; set; }
        public string? NewValue { get; set; }
        /// <summary>
        /// Old or new values can be null, for example when a value is added or deleted.
        /// </summary>
        public string? ValueDiff { get; set; }
    }

    public class WorkproductDiffDto
    {
        /// <summary>
        /// None of these lists has a starting value, so each is null until assigned.
        /// </summary>
        public List<ScalarPropertyDiffDto> AddedScalarProperties { get; set; }
        public List<ScalarPropertyDiffDto> UpdatedScalarProperties { get; set; }
        public List<ScalarPropertyDiffDto> DeletedScalarProperties { get; set; }

        public List<MetadataDiffDto> AddedMetas { get; set; }
        public List<MetadataDiffDto> UpdatedMetas { get; set; }
        public List<MetadataDiffDto> DeletedMetas { get; set; }
    }
}
