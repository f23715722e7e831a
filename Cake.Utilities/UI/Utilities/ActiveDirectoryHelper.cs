using System.Collections.Generic;
using ActiveDirectory.StandIn;

namespace Cake.Utilities.Utilities
{
    /// <summary>
    /// Searches the Active Directory for the groups, users or computers whose name contains a text; each found
    /// entry by its distinguished name (the key a validation rule keeps) with its name.
    /// </summary>
    public static class ActiveDirectoryHelper
    {
        public static Dictionary<string, string> GetADGroups(string text)
        {
            return DirectoryStandIn.Find("group", text);
        }

        public static Dictionary<string, string> GetADUsers(string text)
        {
            return DirectoryStandIn.Find("user", text);
        }

        public static Dictionary<string, string> GetADComputers(string text)
        {
            return DirectoryStandIn.Find("computer", text);
        }
    }
}
