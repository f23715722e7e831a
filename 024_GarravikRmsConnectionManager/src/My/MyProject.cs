using Microsoft.VisualBasic.ApplicationServices;

namespace Garravik.RmsConnectionManager.My
{
    /// <summary>
    /// My.MyProject: the running program's application information.
    /// </summary>
    internal static class MyProject
    {
        private static readonly ApplicationBase application = new ApplicationBase();

        internal static ApplicationBase Application
        {
            get { return application; }
        }
    }
}
