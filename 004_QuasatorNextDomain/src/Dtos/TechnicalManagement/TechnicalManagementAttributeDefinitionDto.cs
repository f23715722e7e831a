/*
 * Describes one attribute: a name that is never null, an optional type and a required flag.
 */
namespace Quasator.Next.Domain.Dtos.TechnicalManagement
{
    public class TechnicalManagementAttributeDefinitionDto
    {
        public string Name { get; set; } = string.Empty;
        public string? Type { get; set; }
        public bool IsRequired { get; set; }
    }
}
