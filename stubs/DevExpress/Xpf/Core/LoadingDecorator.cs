// Stand-in for DevExpress.Xpf.Core.LoadingDecorator: wraps content that may show a loading indicator while it loads.
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    public class LoadingDecorator : Decorator
    {
        public bool IsSplashScreenShown { get; set; }
    }
}
