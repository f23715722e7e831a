using System.Drawing;

namespace Cake.Utilities.My.Resources
{
    /// <summary>
    /// The images of the thesaurus' detail ribbon tabs (term, synonyms, relationships, metaproperties): blank
    /// placeholders like Cake.Utilities' other images.
    /// </summary>
    public partial class Resources
    {
        public static Icon letter_t_64
        {
            get { return BlankIcon(); }
        }

        public static Bitmap Synonyms
        {
            get { return BlankIcon().ToBitmap(); }
        }

        public static Icon Relationship
        {
            get { return BlankIcon(); }
        }

        public static Icon Metaproperties
        {
            get { return BlankIcon(); }
        }

        public static Icon Term
        {
            get { return BlankIcon(); }
        }
    }
}
