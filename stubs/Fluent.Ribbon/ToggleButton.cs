// Stand-in for Fluent.ToggleButton: a ribbon button that stays pressed, with a header and icons.
namespace Fluent
{
    public class ToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        public object Header
        {
            get { return Content; }
            set { Content = value; }
        }

        public object Icon { get; set; }

        public object LargeIcon { get; set; }

        /// <summary>
        /// Clicks the button from code (toggles it and raises Click and its command).
        /// </summary>
        public void InvokeClick()
        {
            OnClick();
        }
    }
}
