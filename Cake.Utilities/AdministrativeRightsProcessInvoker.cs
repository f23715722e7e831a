using System;
using System.Diagnostics;
using System.Security.Principal;

namespace Cake.Utilities
{
    /// <summary>
    /// Runs the current program again with administrative rights for an action the user may not do (the program
    /// reads the action from its arguments).
    /// </summary>
    public static partial class AdministrativeRightsProcessInvoker
    {
        public static bool IsAdmin()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// True when the elevated program ends with exit code 0; resultMessage holds why not.
        /// </summary>
        public static bool ExecuteActionWithAdministrativeRights(string arguments, ref string resultMessage)
        {
            try
            {
                ProcessStartInfo start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, arguments) { UseShellExecute = true, Verb = "runas" };
                using (Process process = Process.Start(start))
                {
                    process.WaitForExit();
                    resultMessage = process.ExitCode == 0 ? string.Empty : string.Format("The action ended with code {0}.", process.ExitCode);
                    return process.ExitCode == 0;
                }
            }
            catch (Exception e)
            {
                resultMessage = e.Message;
                return false;
            }
        }
    }
}
