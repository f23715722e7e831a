using System.Drawing;

namespace Cake.Utilities.My.Resources
{
    /// <summary>
    /// The images of the artifact viewer's ribbon (formal representation, syntax analysis, models, images, content
    /// and the check mark of the view chosen): blank placeholders like Cake.Utilities' other images.
    /// </summary>
    public partial class Resources
    {
        public static Icon FormalRepresentation
        {
            get { return BlankIcon(); }
        }

        public static Icon SyntaxAnalysis
        {
            get { return BlankIcon(); }
        }

        public static Icon SubArtifactModel
        {
            get { return BlankIcon(); }
        }

        public static Icon picture_3_48
        {
            get { return BlankIcon(); }
        }

        public static Icon ArtifactContent
        {
            get { return BlankIcon(); }
        }

        public static Icon checkMark
        {
            get { return BlankIcon(); }
        }
    }
}
