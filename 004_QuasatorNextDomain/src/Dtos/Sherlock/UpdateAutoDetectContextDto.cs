/*
 * Carries one flag that turns automatic context detection on or off.
 */
namespace Quasator.Next.Domain.Dtos.Sherlock
{
    public class UpdateAutoDetectContextDto
    {
        public bool AutoDetectContext { get; set; }
    }
}
