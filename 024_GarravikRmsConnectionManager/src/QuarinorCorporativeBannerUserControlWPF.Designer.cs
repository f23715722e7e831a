using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using Cake.Utilities;
using Microsoft.VisualBasic.CompilerServices;
using Garravik.RmsConnectionManager.My.Resources;
using System.ComponentModel;
using System.Windows.Controls;

namespace Garravik.RmsConnectionManager;

[DesignerGenerated]
public partial class QuarinorCorporativeBannerUserControlWPF : UserControl
{
    // Fields
    private IContainer components;

    public QuarinorCorporativeBannerUserControlWPF()
    {
        this.InitializeComponent();
    }

    // Methods

    [DebuggerStepThrough]
    public void Init()
    {
        this.InitializeComponent();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Garravik.RmsConnectionManager.QuarinorCorporativeBanner));
        System.Windows.Media.Imaging.BitmapImage backgroundImage = null;
        Cake.Utilities.ImageCache.GetInstance().GetImage(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, "Resources/background.png", ref backgroundImage);
        var backgroundImageSource = backgroundImage;
        Cake.Utilities.ImageCache.GetInstance().GetImage(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, "Resources/iconQUARINOR.png", ref backgroundImage);
        var bannerImage = backgroundImage;
        this.corporativeBanner.SetAppTitle(Cake.Utilities.WindowExtension.GetCurrentExeTitle());
        this.corporativeBanner.BannerBackGroundImage = backgroundImageSource;
        this.corporativeBanner.BannerImage = bannerImage;
    }

    // Properties

    public CorporativeBannerUserControl Banner  {
        get { return this.corporativeBanner; }
    }
}
