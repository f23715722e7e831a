using Domain.Dto.Workproduct;
using SRL.Mappings.Core;

namespace Quasator.Next.Domain.Dtos.Workproduct
{
    /// <summary>
    /// Wraps WorkproductFullDto together with GROUP configuration
    /// </summary>
    public class WorkproductFullDtoWithGroupsDto
    {
        /// <summary>
        /// The workproduct data (with properties grouped by namespace)
        /// </summary>
        public WorkproductFullDto Workproduct { get; set; }

        /// <summary>
        /// Configuration for which properties belong to each GROUP
        /// </summary>
        public List<PropertyGroupConfig> GroupedProperties { get; set; }

        /// <summary>
        /// Creates a new instance with an empty GROUP configuration
        /// </summary>
        public WorkproductFullDtoWithGroupsDto(WorkproductFullDto workproduct)
        {
            // Workproduct is stored as given, so a null argument is not rejected here.
            Workproduct = workproduct;
            // Starts empty rather than null so callers can add GROUP entries without a null check.
            GroupedProperties = new List<PropertyGroupConfig>();
        }
    }
}
