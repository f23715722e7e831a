/*
 * Carries one workproduct and its attribute values; Name, TypeInSource and Attributes start empty
 * rather than null, while Description may be null.
 */
using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.TechnicalManagement
{
    public class TechnicalManagementWorkproductDto
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string? Description { get; set; }
        public string TypeInSource { get; set; } = string.Empty;
        public List<TechnicalManagementAttributeValueDto> Attributes { get; set; } = new();
    }
}
