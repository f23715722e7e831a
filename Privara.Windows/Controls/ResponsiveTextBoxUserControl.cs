// Privara.Windows: a text box wrapped in a user control whose Text binds two-way.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Privara.Windows.Controls
{
    public class ResponsiveTextBoxUserControl : UserControl
    {
        /// <summary>
        /// BindsTwoWayByDefault lets an outside binding on Text write back without stating
        /// Mode=TwoWay. The default value is an empty string.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(ResponsiveTextBoxUserControl),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ResponsiveTextBoxUserControl()
        {
            TextBox = new TextBox { TextWrapping = TextWrapping.Wrap, AcceptsReturn = true };
            // The inner TextBox binds to this control's own Text with PropertyChanged. Each
            // keystroke therefore reaches Text and any outer source at once, rather than when
            // focus leaves as TextBox does by default.
            TextBox.SetBinding(TextBox.TextProperty, new Binding("Text")
            {
                Source = this,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });
            Content = TextBox;
        }

        public TextBox TextBox { get; private set; }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
