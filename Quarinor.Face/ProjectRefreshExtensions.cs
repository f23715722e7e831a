namespace Quarinor.Face
{
    /// <summary>
    /// Reading a project's blocks again, for the tools that can (the others keep what they hold).
    /// </summary>
    public static class ProjectRefreshExtensions
    {
        public static void Refresh(this IProject project)
        {
            (project as IRefreshableProject)?.Refresh();
        }
    }
}
