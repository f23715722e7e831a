using System.Windows.Media.Effects;

namespace Privara.Windows.Controls
{
    public partial class ButtonImage
    {
        /// <summary>
        /// The effect drawn on the button's image (the ribbon marks the option shown with a glow); null for none.
        /// </summary>
        public Effect ButtonEffect
        {
            get { return normalImage.Effect; }
            set { normalImage.Effect = value; contextImage.Effect = value; }
        }
    }
}
