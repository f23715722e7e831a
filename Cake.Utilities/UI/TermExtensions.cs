using System.Drawing;
using Core.Enums;

namespace Cake.Utilities
{
    /// <summary>
    /// The icon of each application of the suite (the system's application icon stands in for each).
    /// </summary>
    public static class TermExtensions
    {
        public static Icon GetIconFromApp(this RQSApp app)
        {
            return SystemIcons.Application;
        }
    }
}
