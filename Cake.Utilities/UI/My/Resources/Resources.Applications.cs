using System.Drawing;

namespace Cake.Utilities.My.Resources
{
    /// <summary>
    /// The suite's application images that the generic grid's demo shows: blank placeholders, as Cake.Utilities' other
    /// images.
    /// </summary>
    public partial class Resources
    {
        public static Icon KM
        {
            get { return BlankIcon(); }
        }

        public static Icon RAT
        {
            get { return BlankIcon(); }
        }

        public static Icon QUARINOR
        {
            get { return BlankIcon(); }
        }
    }
}
