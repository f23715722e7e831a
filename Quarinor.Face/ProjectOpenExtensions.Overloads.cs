namespace Quarinor.Face
{
    public static partial class ProjectOpenExtensions
    {
        public static bool Open(this IProject project, string applicationName)
        {
            return project.Open(applicationName, true);
        }

        public static bool Open(this IProject project, string applicationName, bool showErrors)
        {
            return project.Open(applicationName, showErrors, (object)null, (object)null, null);
        }

        /// <summary>
        /// An IRQA project opened with the user's validation domain and server and one of its user groups.
        /// </summary>
        public static bool Open(this IProject project, string applicationName, bool showErrors, string domain, string server, string userGroup)
        {
            return project.Open(applicationName, showErrors, (object)null, (object)null, userGroup);
        }
    }
}
