namespace Quarinor.Face
{
    /// <summary>
    /// Opening a project of a requirements tool for the session: an IRQA project opens for one of its
    /// user groups ("-1" or none: no group); the other tools' projects are open once connected.
    /// </summary>
    public static partial class ProjectOpenExtensions
    {
        public static bool Open(this IProject project, string applicationName, bool showErrors, object owner, object progress, string userGroup)
        {
            if (project is Irqa.Project irqaProject)
            {
                return string.IsNullOrEmpty(userGroup) || userGroup == "-1"
                    || (int.TryParse(userGroup, out int group) && irqaProject.UserGroups.ContainsKey(group));
            }
            return project != null;
        }
    }
}
