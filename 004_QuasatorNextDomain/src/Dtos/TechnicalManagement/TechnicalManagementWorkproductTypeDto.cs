using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.TechnicalManagement
{
    /// <summary>
    /// Respuesta con la lista de tipos de technical management disponibles.
    /// </summary>
    public class TechnicalManagementAvailableTypesResponseDto
    {
        /// <summary>
        /// Defaults are empty rather than null, so an empty response still serializes an empty
        /// string and an empty list.
        /// </summary>
        public string SchemaVersion { get; set; } = string.Empty;
        public List<TechnicalManagementWorkproductTypeDto> Types { get; set; } = new();
    }

    /// <summary>
    /// Define un tipo de technical management y sus atributos asociados.
    /// </summary>
    public class TechnicalManagementWorkproductTypeDto
    {
        /// <summary>
        /// Names the type; DisplayName may be null while TypeInSource is never null by default.
        /// </summary>
        public string TypeInSource { get; set; } = string.Empty;
        public string? DisplayName { get; set; }
        /// <summary>
        /// Marks whether this type is predefined or user-defined.
        /// </summary>
        public bool IsPredefined { get; set; }
        public TechnicalManagementAttributeSource Source { get; set; }
        public List<TechnicalManagementAttributeDefinitionDto> Attributes { get; set; } = new();
    }
}
