// Stand-in for Fluent.Button: a ribbon button with a header and small and large icons.
namespace Fluent
{
    public class Button : System.Windows.Controls.Button
    {
        public object Header
        {
            get { return Content; }
            set { Content = value; }
        }

        public object Icon { get; set; }

        public object LargeIcon { get; set; }
    }
}
