/*
 * Holds one named attribute value, with a separate nullable field for each value kind.
 */
using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.TechnicalManagement
{
    public class TechnicalManagementAttributeValueDto
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Presumably says which value field is meant. Fields that are not set stay null.
        /// </summary>
        public TechnicalManagementAttributeType AttributeType { get; set; }
        public string? StringValue { get; set; }
        public int? IntegerValue { get; set; }
        public DateTime? DateTimeValue { get; set; }
        public bool? BooleanValue { get; set; }
        public List<string>? StringListValue { get; set; }
        public List<int>? IntegerListValue { get; set; }
        public decimal? DecimalValue { get; set; }
        public List<decimal>? DecimalListValue { get; set; }
    }
}
