using System.Drawing;
using Core.Enums;

namespace Cake.Utilities
{
    /// <summary>
    /// The icon of each application of the suite (its own icon files are not in the first commit: the system's
    /// application icon stands in for them).
    /// </summary>
    public static class TermExtensions
    {
        public static Icon GetIconFromApp(this RQSApp app)
        {
            return SystemIcons.Application;
        }
    }
}
