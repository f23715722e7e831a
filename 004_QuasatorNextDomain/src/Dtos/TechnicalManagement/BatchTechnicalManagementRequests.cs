/*
 * Holds request bodies for creating or updating work products in batches, plus the shape of a new
 * work product.
 */
using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.TechnicalManagement
{
    public class BatchCreateWorkproductRequest
    {
        /// <summary>
        /// The list starts empty, so a request without items still has a non-null Items value.
        /// </summary>
        public List<CreateTechnicalManagementWorkproductDto> Items { get; set; } = new();
    }

    public class BatchUpdateWorkproductRequest
    {
        public List<TechnicalManagementWorkproductDto> Items { get; set; } = new();
    }

    public class CreateTechnicalManagementWorkproductDto
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Has no default, unlike Name and TypeInSource, so it can be null.
        /// </summary>
        public string Description { get; set; }
        public string TypeInSource { get; set; } = string.Empty;
        public List<TechnicalManagementAttributeValueDto> Attributes { get; set; } = new();
    }
}
