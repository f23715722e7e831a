using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.TechnicalManagement
{
    /// <summary>
    /// DTO agrupando los work products relacionados con technical management de un módulo.
    /// </summary>
    public class ModuleTechnicalManagementWorkproductsDto
    {
        /// <summary>
        /// Defaults to empty strings and lists, so a module with no work products serializes an
        /// empty list, not null.
        /// </summary>
        public string ModuleName { get; set; } = string.Empty;
        public List<TechnicalManagementWorkproductDto> Workproducts { get; set; } = new();
    }
}
