namespace Garravik.RmsConnectionManager
{
    public partial class IntegrityConnectionWindow : System.Windows.Window
    {
        public IntegrityConnectionWindow()
        {
            InitializeComponent();
        }
    }
}
