using System.Collections.Generic;

namespace Quasator.Next.Domain.Dtos.TechnicalManagement
{
    /// <summary>
    /// Request body for deleting several TM workproducts at once.
    /// </summary>
    public class BatchDeleteWorkproductRequest
    {
        public List<int> Ids { get; set; } = new();
    }
}
