namespace Quarinor.Bll.Services.Core
{
    /// <summary>
    /// The sessions' calls on Quarinor.Licensing.LicenseChecker. LicenseChecker has no CheckPolicy yet:
    /// until it does, this class takes those calls (CheckPolicy from PolicyChecker).
    /// </summary>
    internal static class LicenseChecker
    {
        public static bool IsQuarinorServerRunning(string server, int port)
        {
            return Quarinor.Licensing.LicenseChecker.IsQuarinorServerRunning(server, port);
        }

        public static bool CheckPolicy(string server, int port, string user, string policy, out bool granted, out string reason)
        {
            return Quarinor.Licensing.PolicyChecker.CheckPolicy(server, port, user, policy, out granted, out reason);
        }
    }
}
