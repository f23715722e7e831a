/*
 * Pairs an integer internal code with a name, both settable.
 */
namespace Quasator.Next.Services.Controllers.Traceability
{
    public class SemanticItemDto
    {
        public int InternalCode { get; set; }
        public string Name { get; set; }
    }
}
