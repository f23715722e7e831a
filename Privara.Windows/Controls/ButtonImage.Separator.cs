using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Privara.Windows.Controls
{
    public partial class ButtonImage
    {
        private Border separator;

        /// <summary>
        /// A line drawn at the button's right that parts it from the buttons after it (collapsed: none).
        /// </summary>
        public Visibility AddSeparator
        {
            get { return separator != null ? separator.Visibility : Visibility.Collapsed; }
            set
            {
                if (separator == null)
                {
                    separator = new Border { Width = 1, Background = Brushes.Gray, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 2, -3, 2) };
                    ((Grid)Content).Children.Add(separator);
                }
                separator.Visibility = value;
            }
        }
    }
}
