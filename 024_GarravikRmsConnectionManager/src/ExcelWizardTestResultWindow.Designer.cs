#pragma warning disable 1591

namespace Garravik.RmsConnectionManager
{
    public partial class ExcelWizardTestResultWindow 
    {
        internal virtual QuarinorCorporativeBannerUserControlWPF quarinorBanner {
            get {
                return this._quarinorBanner;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._quarinorBanner = value;
            }
        }
    }
}

#pragma warning restore 1591
