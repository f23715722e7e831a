using System.Drawing;
using System.IO;

namespace Cake.Utilities.My.Resources
{
    /// <summary>
    /// Cake.Utilities' own images that its callers show: blank placeholders.
    /// </summary>
    public partial class Resources
    {
        public static Icon Group
        {
            get { return BlankIcon(); }
        }

        public static Icon User
        {
            get { return BlankIcon(); }
        }

        public static Icon Laptop
        {
            get { return BlankIcon(); }
        }

        private static Icon BlankIcon()
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Cake.Utilities.My.Resources.blank.ico"))
            {
                return new Icon(stream);
            }
        }
    }
}
