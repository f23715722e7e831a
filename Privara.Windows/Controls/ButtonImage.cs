// Privara.Windows: a ribbon-style button with an image above its label, shown either as a plain button
// or as a context button that opens a menu.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Privara.Windows.Controls
{
    public partial class ButtonImage : UserControl
    {
        /// <summary>
        /// Both buttons sit in the same cell of one Grid and carry identical image-over-label
        /// content. Only their Visibility decides which one shows; if both are visible, the context
        /// button, added second, draws on top.
        /// </summary>
        private readonly Button normalButton = new Button();
        private readonly Button contextButton = new Button();
        /// <summary>
        /// Images are fixed at 32 by 32 whatever the size of the source.
        /// </summary>
        private readonly Image normalImage = new Image { Width = 32, Height = 32 };
        private readonly Image contextImage = new Image { Width = 32, Height = 32 };
        private readonly TextBlock normalLabel = new TextBlock { TextWrapping = TextWrapping.Wrap, TextAlignment = TextAlignment.Center };
        private readonly TextBlock contextLabel = new TextBlock { TextWrapping = TextWrapping.Wrap, TextAlignment = TextAlignment.Center };
        /// <summary>
        /// Never null, because the ButtonMenuItems setter replaces null with an empty list.
        /// </summary>
        private List<MenuItem> buttonMenuItems = new List<MenuItem>();

        public ButtonImage()
        {
            normalButton.Content = Stack(normalImage, normalLabel);
            contextButton.Content = Stack(contextImage, contextLabel);
            contextButton.ContextMenu = new ContextMenu();
            // The context button opens its menu on an ordinary left click, anchored to itself,
            // instead of waiting for a right click.
            contextButton.Click += (s, e) =>
            {
                contextButton.ContextMenu.PlacementTarget = contextButton;
                contextButton.ContextMenu.IsOpen = true;
            };
            Grid grid = new Grid();
            grid.Children.Add(normalButton);
            grid.Children.Add(contextButton);
            Content = grid;
            // Starts in plain mode. Callers switch by collapsing NormalButton and making
            // ContextButton visible.
            ContextButton = Visibility.Collapsed;
        }

        private static StackPanel Stack(Image image, TextBlock label)
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(image);
            panel.Children.Add(label);
            return panel;
        }

        /// <summary>
        /// Getters read the normal button only, while setters write both buttons, so switching mode
        /// keeps the same width, label, image and enabled state.
        /// </summary>
        public double ButtonWidth
        {
            get { return normalButton.Width; }
            set { normalButton.Width = value; contextButton.Width = value; }
        }

        public string LabelText
        {
            get { return normalLabel.Text; }
            set { normalLabel.Text = value; contextLabel.Text = value; }
        }

        public ImageSource ButtonImageSource
        {
            get { return normalImage.Source; }
            set { normalImage.Source = value; contextImage.Source = value; }
        }

        /// <summary>
        /// Command and parameter go to the normal button alone; in context mode the action comes
        /// from the menu items.
        /// </summary>
        public ICommand ButtonCommand
        {
            get { return normalButton.Command; }
            set { normalButton.Command = value; }
        }

        public object ButtonParameter
        {
            get { return normalButton.CommandParameter; }
            set { normalButton.CommandParameter = value; }
        }

        public Visibility NormalButton
        {
            get { return normalButton.Visibility; }
            set { normalButton.Visibility = value; }
        }

        public Visibility ContextButton
        {
            get { return contextButton.Visibility; }
            set { contextButton.Visibility = value; }
        }

        public bool ButtonIsEnabled
        {
            get { return normalButton.IsEnabled; }
            set { normalButton.IsEnabled = value; contextButton.IsEnabled = value; }
        }

        /// <summary>
        /// Entries of the context button's menu.
        /// </summary>
        public List<MenuItem> ButtonMenuItems
        {
            get { return buttonMenuItems; }
            set
            {
                // The items are copied into the menu when assigned. Adding to or removing from the
                // returned list later does not change the menu until the property is set again.
                buttonMenuItems = value ?? new List<MenuItem>();
                contextButton.ContextMenu.Items.Clear();
                foreach (MenuItem item in buttonMenuItems)
                    contextButton.ContextMenu.Items.Add(item);
            }
        }
    }
}
