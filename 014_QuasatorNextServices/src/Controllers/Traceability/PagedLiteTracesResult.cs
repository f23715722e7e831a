/*
 * Adds source and target document ids and connector identifiers to a paged result of LiteTraceDto
 * items.
 */
using Domain.Dto.Traceability;
using Quasator.Next.Domain.Dtos;

namespace Quasator.Next.Services.Controllers.Traceability
{
    public class PagedLiteTracesResult : PagedResult<LiteTraceDto>
    {
        public int SourceDocumentId { get; set; }
        public int TargetDocumentId { get; set; }
        public int SourceConnectorIdentifier { get; set; }
        public int TargetConnectorIdentifier { get; set; }
    }
}
