using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarinor.Face.Doors
{
    /// <summary>
    /// The DOORS client installed on this machine: its versions are read from the QUARINOR_DOORS_CLIENT
    /// setting (environment, "9.6;9.7"); no versions, no client.
    /// </summary>
    public static class Session
    {
        public const string ClientVersionsSetting = "QUARINOR_DOORS_CLIENT";

        public static List<string> GetListOfVersions()
        {
            string versions = Environment.GetEnvironmentVariable(ClientVersionsSetting) ?? string.Empty;
            return versions.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToList();
        }

        public static bool IsDoorsClientInstalled()
        {
            return GetListOfVersions().Count > 0;
        }
    }
}
