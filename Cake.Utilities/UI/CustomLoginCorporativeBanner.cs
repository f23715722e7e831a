// Cake.Utilities: the banner of the connection and login windows: the program's banner (background
// picture, logo, title) under the name those windows' XAML gives it.
namespace Cake.Utilities
{
    public class CustomLoginCorporativeBanner : CorporativeBannerUserControl
    {
    }
}
