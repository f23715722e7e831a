/*
 * Exposes two named string identifiers as public static fields that callers read by name.
 */
namespace Quasator.Next.Services.Utilities
{
    public static class ServiceConstants
    {
        public static string MANAGETRACESOP = "OG_0500_ETO_0045_ManageTraces";
        public static string MANAGETRACESMODULESOP = "OG_0500_ETO_0030_ManageTraceabilityModules";
    }
}
