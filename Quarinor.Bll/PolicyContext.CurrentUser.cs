using System.Security.Principal;

namespace Quarinor.Bll
{
    public static partial class PolicyContext
    {
        /// <summary>
        /// The user running the program, whose name the connections that use Active Directory log in with.
        /// </summary>
        public static WindowsIdentity GetCurrentUser()
        {
            return WindowsIdentity.GetCurrent();
        }
    }
}
