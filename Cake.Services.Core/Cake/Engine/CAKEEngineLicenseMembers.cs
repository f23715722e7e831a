// Interim: the static licence members of CAKEEngine that the service programs call and that
// Cake.Engine (issue 4) does not hold yet. They are static extension members so that no file of
// Cake.Engine is touched; when CAKEEngine gets them, this file goes.
namespace Cake.Engine
{
    public static class CAKEEngineLicenseMembers
    {
        private static string globalLicense = string.Empty;
        private static string globalLicenseVersion = string.Empty;

        extension(CAKEEngine)
        {
            /// <summary>
            /// The licence feature (and version) the engines of the process are opened with.
            /// </summary>
            public static void SetGlobalLicenseInfo(string licenseKey, string version)
            {
                globalLicense = licenseKey ?? string.Empty;
                globalLicenseVersion = version ?? string.Empty;
            }

            public static string GlobalLicense => globalLicense;

            public static string GlobalLicenseVersion => globalLicenseVersion;
        }
    }
}
