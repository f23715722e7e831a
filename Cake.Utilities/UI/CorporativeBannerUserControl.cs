// Cake.Utilities: the banner at the top of the program's windows: a background picture, the product logo and
// the program's title.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cake.Utilities
{
    public class CorporativeBannerUserControl : UserControl
    {
        private readonly Image backgroundImage = new Image { Stretch = Stretch.UniformToFill };
        private readonly Image logoImage = new Image { Stretch = Stretch.Uniform, HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(8) };
        private readonly TextBlock titleText = new TextBlock
        {
            FontSize = 18,
            FontWeight = FontWeights.Bold,
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Center,
            Margin = new Thickness(8)
        };

        public CorporativeBannerUserControl()
        {
            Grid grid = new Grid { Height = 60 };
            grid.Children.Add(backgroundImage);
            grid.Children.Add(logoImage);
            grid.Children.Add(titleText);
            Content = grid;
        }

        public ImageSource BannerImage
        {
            get { return logoImage.Source; }
            set { logoImage.Source = value; }
        }

        public ImageSource BannerBackGroundImage
        {
            get { return backgroundImage.Source; }
            set { backgroundImage.Source = value; }
        }

        public void SetAppTitle(string title)
        {
            titleText.Text = title;
        }
    }
}
