using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cake.Utilities;
using System.Windows.Markup;
using System.Windows.Automation;

namespace Cake.RepositoryConnectionManager
{
    /// <summary>
    /// Interaction logic for quarinorCorporativeBannerControl.xaml
    /// </summary>
    public partial class QuarinorCorporativeBannerUserControlWPF : UserControl
    {

        /// <summary>
        /// Initializes a new instance of the quarinorCorporativeBannerControl class
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public QuarinorCorporativeBannerUserControlWPF()
        {
            // This call is required by designer.
            InitializeComponent();

            // Both images are loaded through the shared ImageCache, keyed by the executing
            // assembly's name and the resource path. This makes the resources resolve from this
            // assembly even when the control is hosted elsewhere.
            System.Windows.Media.Imaging.BitmapImage background = null;
            ImageCache.GetInstance().GetImage(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, "Resources/background.png", ref background);
            BitmapImage defaultLeftBackGround = background;

            System.Windows.Media.Imaging.BitmapImage img = null;
            ImageCache.GetInstance().GetImage(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, "Resources/iconQUARINOR.png", ref img);
            BitmapImage defaultLeftBannerImage = img;

            // The title comes from the running executable, so the banner shows the host
            // application's name rather than a fixed string.
            corporativeBanner.SetAppTitle(WindowExtension.GetCurrentExeTitle());

            corporativeBanner.BannerBackGroundImage = (ImageSource)defaultLeftBackGround;
            corporativeBanner.BannerImage = (ImageSource)defaultLeftBannerImage;

        }


        /// <summary>
        /// Initializes the user control for panel case
        /// </summary>
        /// <param name="bannerImage"> <see cref="System.Windows.Media.ImageSource"/> can be null, in that cas the default image is used</param>
        /// <param name="bannerBackGroundImage"> <see cref="System.Windows.Media.ImageSource"/> can be null, in that cas the default image is used</param>
        public void Init(ImageSource bannerImage, ImageSource bannerBackGroundImage)
        {
            
            // The arguments are assigned as given, so passing null replaces the constructor's
            // default image with null in this control.
            corporativeBanner.BannerImage= bannerImage;
            corporativeBanner.BannerBackGroundImage = bannerBackGroundImage;
        }



    }
}
