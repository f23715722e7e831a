// Cake.Utilities: names of the suite's applications.
using Core.Enums;

namespace Cake.Utilities
{
    public static class RQSAppExtensions
    {
        /// <summary>
        /// The application's name as its program is titled.
        /// </summary>
        public static string GetRQSAppName(RQSApp app)
        {
            return app.ToString();
        }
    }
}
